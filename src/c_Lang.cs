/*
 * Holds one language's clip lists, chosen by m_lang. f_Click asks C_Sound to switch to that
 * language and ignores the returned value.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Script.Game.Components;

public class C_Lang : MonoBehaviour {

    public C_Enums.me_Local m_lang;
    public List <AudioClip> ml_actionMadamGazel = new List<AudioClip>();
    public List <AudioClip> ml_actionPeppa = new List<AudioClip>();
    public List <AudioClip> ml_actorPeppa = new List<AudioClip>();

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void f_Click () {
        C_Sound.instance.f_ChangeLang (m_lang);
    }
}
