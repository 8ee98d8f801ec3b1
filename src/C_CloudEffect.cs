/*
 * Parts the clouds. f_Start saves each child's local position and tweens the children out over 2
 * s, raising OnComplete when child 0 arrives. f_ReturnToStartPos puts them back from the saved
 * list.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;

public class C_CloudEffect : MonoBehaviour
{
    private List<Vector3> _startPos = new List<Vector3>();
    public event System.Action OnComplete;


    public void f_Start()
    {
        this._startPos.Clear();
        this._startPos.Add(this.transform.GetChild(0).transform.localPosition);
        this.transform.GetChild(0).DOLocalMoveX(-15, 2).SetEase(Ease.Linear).OnComplete(() =>
        {
            if (this.OnComplete != null) { this.OnComplete(); }

        });
        for (int i = 1; i < this.transform.childCount; i++)
        {
            this._startPos.Add(this.transform.GetChild(i).transform.localPosition);
            // Even-indexed children, like child 0, go to x = -15 and odd ones to x = 15, so
            // neighbouring clouds split apart.
            if (i % 2 == 0)
            {
                this.transform.GetChild(i).DOLocalMoveX(-15, 2).SetEase(Ease.Linear);
            }
            else
            {
                this.transform.GetChild(i).DOLocalMoveX(15, 2).SetEase(Ease.Linear);
            }
        }
    }
    

    public void f_ReturnToStartPos()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        { 
            // Needs f_Start first and an unchanged child count, because _startPos is indexed by
            // child order.
            this.transform.GetChild(i).transform.localPosition = this._startPos[i];
        }
    }

}
