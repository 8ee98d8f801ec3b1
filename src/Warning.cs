/*
 * Activates the landscape or the portrait warning object depending on whether the screen is wider
 * than it is tall, then deactivates its own GameObject after 2.5 seconds.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

// 禁止翻译
public class Warning : MonoBehaviour {

    public GameObject warningLand;
    public GameObject warningPort;

    public UnityEngine.UI.Text ruanzhu_text;
    public UnityEngine.UI.Text gongsi_text;


	// Use this for initialization
	void Start () {
        // A square screen counts as portrait, because the width must strictly exceed the height.
        if (Screen.width > Screen.height)
        {
            warningLand.SetActive(true);
            warningPort.SetActive(false);
        }
        else
        {
            warningLand.SetActive(false);
            warningPort.SetActive(true);
        }

        StartCoroutine(delayHide());
    }
	
	// Update is called once per frame
	void Update () {
        
    }

    IEnumerator delayHide()
    {
        yield return new WaitForSeconds(2.5f);
        this.gameObject.SetActive(false);
    }
}
