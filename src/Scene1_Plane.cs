/*
 * Animation-event hooks for the plane. The static landing flag lets Scene1 poll for the landing
 * without holding a reference to the plane.
 */
using UnityEngine;

public class Scene1_Plane : MonoBehaviour
{
    public static bool planeOnGround;
    void Start()
    {
        planeOnGround = false;
    }

    public void PlaneOnGround()
    {
        planeOnGround = true;
    }

    public void Shassi()
    {
        SFX.Play("открываются шасси");
    }

    public void CarGo()
    {
        SFX.PlayLoop("Машина едет");
    }

    /// <summary>
    /// Stops the engine loop started by CarGo even if the plane is disabled mid-animation.
    /// </summary>
    private void OnDisable()
    {
        SFX.StopLoop("Машина едет");
    }
}
