// Small working replacement for DOTween's DG.Tweening.PathType (curved paths run as straight segments here).
namespace DG.Tweening
{
    public enum PathType { Linear, CatmullRom }
}
