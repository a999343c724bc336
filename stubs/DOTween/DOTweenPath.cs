// Small working replacement for DOTween Pro's DOTweenPath component: only looked up (GetComponent) by the game, so it holds nothing.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenPath : MonoBehaviour
    {
    }
}
