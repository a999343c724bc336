// Small working replacement for DOTween's DG.Tweening.PathMode (every mode looks along the path in 3D here).
namespace DG.Tweening
{
    public enum PathMode { Full3D }
}
