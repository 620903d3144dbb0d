// Replacement for DOTween (Demigiant): DOTweenAnimation, DOTween Pro's inspector-set component, kept minimal:
// its animation is set in Unity's inspector and no such data exists here, so DOPlay has nothing to play.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public void DOPlay() { }
        public void DOKill() => DOTween.Kill(this);
    }
}
