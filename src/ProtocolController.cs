/*
 * Drives a consent dialog. Each time a ShowDialog variant runs, the Refuse and Accept buttons get
 * listeners that fire once. The text button opens a separate content panel, and the return button
 * closes it. Accept always stores 1 under the YinSi PlayerPrefs key and hides the dialog. Refuse
 * hides the dialog and then either calls the caller's action or, by default, logs, shows a toast
 * and quits the app one second later. The first instance to wake becomes the static Instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class ProtocolController : MonoBehaviour
{
    public static ProtocolController Instance;

    [Header("Others")]
    public GameObject bg;

    [Header("Dialog")]
    public GameObject Dialog;
    public Button TextButton;
    public Button RefuseButton;
    public Button AcceptButton;

    [Header("Content")]
    public GameObject Content;
    public Button ReturnButton;

    void Awake()
    {
        TextButton.onClick.AddListener(ShowContent);
        ReturnButton.onClick.AddListener(OnReturn);
        // Only the first Awake claims Instance; a later copy still wires its own buttons but
        // cannot be reached through Instance.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void Show()
    {
        Dialog.SetActive(true);
        if (bg != null)
            bg.SetActive(true);
    }

    public void ShowDialog()
    {
        SetBottomButtonsLisener();
        Show();
    }

    /// <summary>
    /// Refuse always takes the default quit path through OnCustomRefuse here, so only acceptance
    /// can be customised.
    /// </summary>
    public void ShowDialg(UnityAction OnAccept)
    {
        SetBottomButtonsLisener(OnCustomRefuse, OnAccept);
        Show();
    }

    public void ShowDialog(UnityAction OnRefuse, UnityAction OnAccept)
    {
        SetBottomButtonsLisener(OnRefuse, OnAccept);
        Show();
    }

    void OnCustomRefuse()
    {
        Debug.Log("游戏将在1秒后关闭...");
        CytarenSdk.showToast("游戏将在1秒后关闭...");
        // The quit waits on a coroutine of this component, so deactivating or destroying its
        // object within that second stops the quit.
        StartCoroutine(DoLater(() => {
            Debug.Log("Quit !!!!!!");
            Application.Quit();
        }, 1f));
    }

    IEnumerator DoLater(UnityAction action, float secends)
    {
        yield return new WaitForSeconds(secends);
        action();
    }

    void SetBottomButtonsLisener(UnityAction OnRefuse = null, UnityAction OnAccept = null)
    {
        if (OnRefuse == null)
        {
            RefuseButton.onClick.AddListener(() => {
                HideDialog();
                OnCustomRefuse();
                // Pressing either button clears the listeners on both, so one press cannot fire a
                // second time and the next Show call starts from empty lists.
                RefuseButton.onClick.RemoveAllListeners();
                AcceptButton.onClick.RemoveAllListeners();
            });
        }
        else
        {
            RefuseButton.onClick.AddListener(() => {
                HideDialog();
                OnRefuse();
                RefuseButton.onClick.RemoveAllListeners();
                AcceptButton.onClick.RemoveAllListeners();
            });
        }
        if (OnAccept == null)
        {
            AcceptButton.onClick.AddListener(() => {
                PlayerPrefs.SetInt("YinSi", 1);
                HideDialog();
                RefuseButton.onClick.RemoveAllListeners();
                AcceptButton.onClick.RemoveAllListeners();
            });
        }
        else
        {
            // When the caller passes an action, the dialog is hidden and the callback runs before
            // the flag is saved; in the default branch the flag is saved first.
            AcceptButton.onClick.AddListener(() => {
                HideDialog();
                OnAccept();
                PlayerPrefs.SetInt("YinSi", 1);
                RefuseButton.onClick.RemoveAllListeners();
                AcceptButton.onClick.RemoveAllListeners();
            });
        }
    }

    void HideDialog()
    {
        Dialog.SetActive(false);
        if (bg != null)
            bg.SetActive(false);
    }

    void ShowContent()
    {
        Content.SetActive(true);
    }

    void OnReturn()
    {
        Content.SetActive(false);
    }

    public void ShowContentInGame()
    {
        if (bg != null)
            bg.SetActive(false);
        Dialog.SetActive(false);
        Content.SetActive(true);
    }
}
