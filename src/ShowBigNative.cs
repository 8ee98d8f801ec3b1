/*
 * Component whose enable and disable handlers have empty bodies, so attaching it changes nothing.
 */
using UnityEngine;

public class ShowBigNative : MonoBehaviour
{
    void OnEnable()
    {
    }
    void OnDisable()
    {
    }
}
