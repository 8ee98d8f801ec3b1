/*
 * Holds per-piece data for DragGame: the matching number, a home position taken in Start, the
 * placed and busyBack flags set by the controller, and a state. Each state sets a target scale,
 * and the piece eases toward it every frame when isNeedChangeSize is on. Start saves the sort
 * order and layer of every child SpriteRenderer, so the SetTemp methods can raise them while
 * dragging and the ReturnDefault methods can restore them. DropCorret can rotate the piece toward
 * its parent through StaticParams.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class DragGame_Child : MonoBehaviour
{
    /// <summary>
    /// DragGame allows a hard-mode pickup only in defaultState.
    /// </summary>
    public DragGame_Child_State currentState;

    /// <summary>
    /// Must equal a DragGame_Parent's number for a drop to count.
    /// </summary>
    public int number;

    /// <summary>
    /// Home position taken in Start; MoveBack returns the piece here.
    /// </summary>
    [HideInInspector]
    public Vector2 defaultPosition;

    [HideInInspector]
    public bool placed;
    [HideInInspector]
    public bool busyBack;
    [HideInInspector]
    public bool isInMoveNow;

    /// <summary>
    /// When false, both sorting-layer methods do nothing.
    /// </summary>
    public bool isNeedChangeSortingLayer;

    public string dragSortingLayerName;

    /// <summary>
    /// Added to each sprite's current order when a drag starts, e.g. 5 becomes 105; restoring uses
    /// the saved value.
    /// </summary>
    public int dragOrderInLayer = 100;

    public int objValue;

    public IEnumerator currentCoroutine;



    //child Scale
    public bool isNeedChangeSize;
    /// <summary>
    /// Starting x scale, used as the uniform target in defaultState and dropWrong.
    /// </summary>
    float size_Default;
    float size_CurrentTarget;
    public float size_Drag;
    public float size_End;

    //rotate
    public bool isNeedChangeRotate;

    #region orderLayer
    [System.Serializable]
    public class OrdersLayerParams
    {
        public int defaultOrderInLayer;
        public SpriteRenderer currentSprite;
        public string defaultSortingLayerName;
    }

    /// <summary>
    /// Filled in Start, inactive children included because of the true argument.
    /// </summary>
    public List<OrdersLayerParams> list_orderParams = new List<OrdersLayerParams>();





    #endregion orderLayer

    void Start()
    {
        defaultPosition = new Vector2(transform.position.x, transform.position.y);

        //Small (NormalScale) (normallayer)
        size_Default = transform.localScale.x;

        foreach (SpriteRenderer item in GetComponentsInChildren<SpriteRenderer>(true))
        {
            OrdersLayerParams _newItem = new OrdersLayerParams();
            _newItem.currentSprite = item;
            _newItem.defaultOrderInLayer = item.sortingOrder;
            _newItem.defaultSortingLayerName = item.sortingLayerName;
            list_orderParams.Add(_newItem);
        }


        if (isNeedChangeSize)
        {
            size_CurrentTarget = size_Default;
        }



    }

    void Update()
    {
        if (isNeedChangeSize)
        {
            // Only the x scale is read and applied to all three axes; each frame closes a
            // 2*deltaTime fraction of the gap.
            float newScale = Mathf.Lerp(transform.localScale.x, size_CurrentTarget, Time.deltaTime * 2);
            transform.localScale = new Vector3(newScale, newScale, newScale);
        }
    }

    #region dropCorrect
    public void DropCorret(DragGame_Parent _DragGame_Parent)
    {
        currentState = DragGame_Child_State.dropCorrect;

        if (isNeedChangeRotate)
        {
            StartCoroutine(StaticParams.Rotate(transform, _DragGame_Parent.transform));
        }


    }

    #endregion




    #region OrderInLayer
    public void ReturnDefault__OrderInLayer()
    {
        foreach (OrdersLayerParams item in list_orderParams)
        {
            item.currentSprite.sortingOrder = item.defaultOrderInLayer;
        }

    }

    /// <summary>
    /// Adds to the current order rather than the saved one, so two calls without a restore stack
    /// the offset.
    /// </summary>
    public void SetTemp__OrderInLayer()
    {
        foreach (OrdersLayerParams item in list_orderParams)
        {
            item.currentSprite.sortingOrder = item.currentSprite.sortingOrder + dragOrderInLayer;
        }
    }
    #endregion OrderInLayer

    #region OrderLayerName

    public void ReturnDefault__SortingLayer()
    {
        if (isNeedChangeSortingLayer)
        {
            foreach (OrdersLayerParams item in list_orderParams)
            {
                item.currentSprite.sortingLayerName = item.defaultSortingLayerName;
            }
        }


    }

    public void SetTemp__SortingLayer()
    {
        if (isNeedChangeSortingLayer)
        {
            foreach (OrdersLayerParams item in list_orderParams)
            {
                item.currentSprite.sortingLayerName = dragSortingLayerName;
            }
        }

    }
    #endregion OrderLayerName

    #region SetState

    /// <summary>
    /// drag targets size_Drag, dropCorrect targets size_End, and defaultState and dropWrong target
    /// size_Default. Scale only changes when isNeedChangeSize is set.
    /// </summary>
    public void SetState(DragGame_Child_State _state)
    {
        switch (_state)
        {
            case DragGame_Child_State.defaultState:
                currentState = DragGame_Child_State.defaultState;
                size_CurrentTarget = size_Default;
                break;
            case DragGame_Child_State.dropCorrect:
                size_CurrentTarget = size_End;
                currentState = DragGame_Child_State.dropCorrect;
                break;
            case DragGame_Child_State.drag:
                size_CurrentTarget = size_Drag;
                currentState = DragGame_Child_State.drag;
                break;
            case DragGame_Child_State.dropWrong:
                size_CurrentTarget = size_Default;
                currentState = DragGame_Child_State.dropWrong;
                break;
            default:
                break;
        }
    }

    #endregion
}
