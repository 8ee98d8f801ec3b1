/*
 * Records each child renderer's sorting order and layer name at start, then shifts all of them by
 * one shared offset on request or restores the recorded orders.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LayerWorker : MonoBehaviour
{
    [Serializable]
    public class OrdersLayerParams
    {
        public int defaultOrderInLayer;
        public Renderer currentSprite;
        public string defaultSortingLayerName;
    }

    public List<OrdersLayerParams> list_defaultOrderParams = new List<OrdersLayerParams>();

    /// <summary>
    /// Gates SetTemp__OrderInLayer; when false, offsets are ignored and current orders stay.
    /// </summary>
    bool isAllowedChangeLayer = true;

    void Start()
    {
        // Passing true also captures renderers on inactive children.
        Renderer[] all_Sprites = GetComponentsInChildren<Renderer>(true);

        foreach (Renderer cur_Renderer in all_Sprites)
        {
            OrdersLayerParams cur_Params = new OrdersLayerParams();
            cur_Params.currentSprite = cur_Renderer;           
            cur_Params.defaultOrderInLayer = cur_Renderer.sortingOrder;
            cur_Params.defaultSortingLayerName = cur_Renderer.sortingLayerName;

            list_defaultOrderParams.Add(cur_Params);
        }
    }

    public void ReturnDefault__OrderInLayer()
    {
        foreach (OrdersLayerParams curParam in list_defaultOrderParams)
        {           
            curParam.currentSprite.sortingOrder = curParam.defaultOrderInLayer;
        }
    }

    public void SetTemp__OrderInLayer(int _layerStep)
    {
        if (isAllowedChangeLayer)
        {
            foreach (OrdersLayerParams curParam in list_defaultOrderParams)
            {
                // Adds to the recorded default, not the current order, so repeated calls never
                // accumulate; defaults 0 and 3 with step 20 give 20 and 23.
                curParam.currentSprite.sortingOrder = curParam.defaultOrderInLayer + _layerStep;
            }
        }
    }
}
