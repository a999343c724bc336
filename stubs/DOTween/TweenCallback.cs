// Small working replacement for DOTween's callback delegates (DG.Tweening.TweenCallback, TweenCallback<T>).
namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate void TweenCallback<in T>(T value);
}
