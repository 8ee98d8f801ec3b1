/*
 * Moves the parent transform with DOTween to a random point and starts the next move in
 * OnComplete, so it wanders without end. f_KrabGol kills the tween and fires the gol trigger. On
 * the fourth EndAnim call, wandering and the beg trigger restart.
 */
using DG.Tweening;
using UnityEngine;

public class C_Krab : MonoBehaviour {
    public int i;
    // Use this for initialization
    void Start () {
        f_KrabMove();
    }

    public void f_KrabMove () {
        Vector3 directionKrab = new Vector3 (Random.Range (-3f, -6f), Random.Range (-2.3f, -3.5f));
        Vector3 targetPosKrab = directionKrab - transform.parent.localPosition;
        float angleKrab = Mathf.Atan2(targetPosKrab.y, targetPosKrab.x) * Mathf.Rad2Deg;
        transform.parent.rotation = Quaternion.AngleAxis (angleKrab, new Vector3 (0, 0, 0));
      
        // With int arguments Random.Range(2, 3) always returns 2, so each move takes 2 s.
        transform.parent.DOLocalMove(directionKrab, Random.Range(2, 3)).SetEase (Ease.Linear).OnComplete (() => {
            f_KrabMove();
        });
    }

    public void f_KrabGol () {
        transform.parent.DOKill ();
        GetComponent<Animator>().SetTrigger("gol");
    }

    public void EndAnim() {
        i++;
        // i counts calls from 1, so the reset happens on the fourth call and the count starts
        // again at 0.
        if (i > 3) {
            f_KrabMove();
            GetComponent<Animator>().SetTrigger("beg");
            i = 0;
        }
    }
}
