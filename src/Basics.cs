/*
 * Runs two endless DOTween yoyo loops that shift cubeA and cubeB by (-2, 2, 0) and back, one
 * second each way.
 */
using UnityEngine;
using DG.Tweening;

public class Basics : MonoBehaviour
{
    public Transform cubeA, cubeB;

    void Start()
    {
        DOTween.Init(recycleAllByDefault: false, useSafeMode: true, logBehaviour: LogBehaviour.ErrorsOnly);

        // SetRelative turns the target into an offset from the current position; a loop count of
        // -1 means forever.
        cubeA.DOMove(new Vector3(-2, 2, 0), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);
 
        //The SetRelative also works on To operations (with the same effect,
        //since each time the setter is called on yoyo the target changes)
        DOTween.To(() => cubeB.position, x => cubeB.position = x, new Vector3(-2, 2, 0), 1)
               .SetRelative().SetLoops(-1, LoopType.Yoyo);
    }
}
