/*
 * Builds a DOTween sequence on target: it rises while turning, then squashes in Y, with a relative
 * +4 X move over the full two seconds, yoyoed four loops.
 */
using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour {

    public Transform target;
    // Use this for initialization
    void Start () {
        var sequence = DOTween.Sequence();

        sequence.Append(target.DOMoveY(2f, 1f))
            .Join(target.DORotate(new UnityEngine.Vector3(0f, 135f, 0f), 1f))
            .Append(target.DOScaleY(0.2f, 1f))
            .Insert(0f, target.DOMoveX(4f, sequence.Duration()).SetRelative());

        sequence.SetLoops(4, LoopType.Yoyo);
        
    }
}
