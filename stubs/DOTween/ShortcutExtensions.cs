// Small working replacement for DOTween's DG.Tweening.ShortcutExtensions (Transform.DOPath).
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Ignores pathType: CatmullRom stays straight here, unlike DOTween.
        /// </summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            Tweener t = new Tweener(target, path, duration);
            DOTween.Add(t);
            return t;
        }
    }
}
