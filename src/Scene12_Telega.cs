/*
 * Sets the cached Animator's "isMove" bool; SetMove must not run before Awake has cached the
 * Animator.
 */
using UnityEngine;

public class Scene12_Telega : MonoBehaviour
{
    private Animator anim;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    public void SetMove(bool move)
    {
        anim.SetBool("isMove", move);
    }
}
