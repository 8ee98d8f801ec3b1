/*
 * Starts named Animator states on the family members and the car. While c_global.endGame is true,
 * Update requests the car's arrives state every frame. It stops only when f_allButtonOn clears
 * that flag. f_allButtonOn also shows the buttons and sets ob_b_bottons, so c_First shows Play
 * again.
 */
using UnityEngine;

public class C_firstMove : MonoBehaviour {
    public GameObject ob_dad;
    public GameObject ob_peppa;
    public GameObject ob_gorge;
    public GameObject ob_Mom;
    public GameObject ob_car;
    public GameObject ob_famaly;
    public GameObject ob_buttons;

    public GameObject ob_pigs;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (c_global.instance.endGame) {
            ob_car.GetComponent<Animator>().Play("arrives");
        }
	}

    public void f_Walk () {
        ob_dad.GetComponent<Animator>().Play ("walk");
        ob_Mom.GetComponent<Animator>().Play ("walk");
        ob_gorge.GetComponent<Animator>().Play ("run_02");
        ob_peppa.GetComponent<Animator>().Play ("run_02");
    }
    public void f_idlePeppa () {
        ob_peppa.GetComponent<Animator>().Play ("idle");
    }

    public void f_idleGorge () {
        ob_gorge.GetComponent<Animator>().Play ("idle");
    }

    public void f_idleMom () {
        ob_Mom.GetComponent<Animator>().Play ("idle");
    }

    public void f_WalkmOM () {
        ob_Mom.GetComponent<Animator>().Play ("walk");
    }

    public void f_idleDad () {
        ob_dad.GetComponent<Animator>().Play ("idle");
    }

    public void f_WalkDad () {
        ob_dad.GetComponent<Animator>().Play ("walk");
    }

    public void f_carLeav () {
        ob_car.GetComponent<Animator>().Play ("leaves");
    }

    public void f_offFamaly () {
        print ("anim Satrt");
    }

    /// <summary>
    /// Undoes what a Play tap in c_First changes, so the next c_First.Start activates the Play
    /// button.
    /// </summary>
    public void f_allButtonOn () {
        ob_buttons.SetActive (true);
        c_MainScr.instance.ob_b_bottons = true;
        c_global.instance.endGame = false;
    }
}
