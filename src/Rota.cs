/*
 * Spins about Vector3.back by 600 times Time.deltaTime degrees per step.
 */
using UnityEngine;
using DG.Tweening;

public class Rota : MonoBehaviour
{
    void FixedUpdate()
    {
        transform.Rotate(Vector3.back * Time.deltaTime * 600);
    }
}
