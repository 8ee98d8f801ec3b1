/*
 * Destroys its GameObject in LateUpdate once ps1 has stopped emitting and has no live particles.
 */
using UnityEngine;

public class c_particle : MonoBehaviour {

    public ParticleSystem ps1;

    void LateUpdate () {
        if (!ps1.IsAlive ()) {
            Destroy (gameObject);
        }
    }
}
