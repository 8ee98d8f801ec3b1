/*
 * A path on the main-menu map, made of the object's children (the dots): HidePath hides them and
 * ShowPath reveals them one after another, `speed` seconds apart; isUnlockingNow is true meanwhile.
 */
using System.Collections;
using UnityEngine;

public class MenuWay : MonoBehaviour
{
    public bool isUnlockingNow;

    public void HidePath()
    {
        StopAllCoroutines();
        isUnlockingNow = false;
        foreach (Transform dot in transform)
        {
            dot.gameObject.SetActive(false);
        }
    }

    public void ShowPath(float speed)
    {
        isUnlockingNow = true;
        StartCoroutine(Reveal(speed));
    }

    IEnumerator Reveal(float speed)
    {
        foreach (Transform dot in transform)
        {
            if (dot.gameObject.activeSelf)
            {
                continue;
            }
            dot.gameObject.SetActive(true);
            yield return new WaitForSeconds(speed);
        }
        isUnlockingNow = false;
    }
}
