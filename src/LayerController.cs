/*
 * Every updateIntencity seconds, sorts the tracked LayerWorkers by height and gives each a
 * sorting-order offset, so lower objects draw in front.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LayerController : MonoBehaviour
{
    public float updateIntencity = 0.5f;
    List<LayerWorker> list_LayerElements = new List<LayerWorker>();

    void Start()
    {
        StartCoroutine(LayerWork());   
    }
    IEnumerator LayerWork()
    {
        while (true)
        {
            yield return new WaitForSeconds(updateIntencity);

            list_LayerElements.Sort((LayerWorker us1, LayerWorker us2) =>
            {
                // Sorts by descending y: with y values 3 and 1, the y=3 object lands at index 0
                // with offset 0, and the y=1 object gets offset 20.
                return us2.transform.position.y.CompareTo(us1.transform.position.y);
            });

            for (int i = 0; i < list_LayerElements.Count; i++)
            {         
                list_LayerElements[i].SetTemp__OrderInLayer(i * 20);         
            }

        }
    }
}
