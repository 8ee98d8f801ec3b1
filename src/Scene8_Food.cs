/*
 * Holds one food item's identity and placement state. After Start records its parent and sprite
 * sorting, it runs a hint loop that animates the item while it is wanted and untouched.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scene8_Food : MonoBehaviour
{
    public int foodId;
    public FoodState currentState;
    public Transform defaultPosition;
    public bool busyMove;
    public int defaultOrderInLayer;
    public string defaulsSortingLayer;

    Animator animHelper;
    bool controlIsHard;

    public bool isThisWantedFood;

    void Awake()
    {
        controlIsHard = PlayerPrefs.GetInt("controlIsHard") == 0;
        controlIsHard = false;

        animHelper = transform.Find("Helper").GetComponent<Animator>();
    }

    void Start()
    {
        defaultPosition = transform.parent;
        defaultOrderInLayer = GetComponent<SpriteRenderer>().sortingOrder;
        defaulsSortingLayer = GetComponent<SpriteRenderer>().sortingLayerName;

        if (!controlIsHard) StartCoroutine(Helper());
    }

    public IEnumerator curMover;

    /// <summary>
    /// Every 0.7 seconds this plays the hint animation in the none state and clears it on the tray
    /// or the table; other states leave the animation as it is. The flag is read only after each
    /// wait, so once it is false the loop ends for good.
    /// </summary>
    IEnumerator Helper()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.7f);

            if (!isThisWantedFood)
            {
                break;
            }

            switch (currentState)
            {
                case FoodState.none:
                    animHelper.Play("FoodHelper");
                    break;
                case FoodState.onPodnos:
                    animHelper.Play("HelperNone");
                    break;
                case FoodState.onTablica:
                    animHelper.Play("HelperNone");
                    break;
            }
        }
    }
}
