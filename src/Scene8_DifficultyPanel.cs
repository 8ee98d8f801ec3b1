/*
 * Sets up a hidden difficulty panel and its two buttons, and publishes the player's choice through
 * a static event. Awake records the panel object and wires the buttons. Show then opens the panel
 * at once or closes it after a short delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Scene8_DifficultyPanel : MonoBehaviour
{
    public delegate void DifficultySelect(bool isEasy);
    public static event DifficultySelect OnDifficultySelect;

	public static Scene8_DifficultyPanel instance;
    GameObject panelObj;

	// Use this for initialization
	void Awake ()
    {
        instance = this;
        // Passing true includes inactive children, and the component's own transform is visited
        // too. Every name containing "Obj" is hidden, and the last such match becomes panelObj.
        foreach (Transform _Trans in this.GetComponentsInChildren<Transform>(true))
        {
            if (_Trans.name.Contains("Obj"))
            {
                panelObj = _Trans.gameObject;
                panelObj.SetActive(false);
            }
            else if (_Trans.name == "ButtonEasy")
            {
                _Trans.GetComponent<Button>().onClick.AddListener(() => 
                {
                    if (OnDifficultySelect != null) OnDifficultySelect(true);
                    OnButtonClick();
                });
            }
            else if (_Trans.name == "ButtonHard")
            {
                _Trans.GetComponent<Button>().onClick.AddListener(() =>
                {
                    if (OnDifficultySelect != null) OnDifficultySelect(false);
                    OnButtonClick();
                });
            }
        }
	}

    private void OnButtonClick()
    {

    }

    IEnumerator IeHide()
    {
        yield return new WaitForSeconds(0.2f);
        panelObj.SetActive(false);
    }

    internal void Show(bool _show)
    {
        if(_show)
        {
            panelObj.SetActive(_show);
        }
        else
        {
            // Closing waits 0.2 seconds in IeHide, so a Show(true) made within that window is
            // undone when the delay ends.
            StartCoroutine(IeHide());
        }
    }
}
