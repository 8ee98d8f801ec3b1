/*
 * Has no members, so it adds nothing beyond being attached to a GameObject.
 */
using UnityEngine;

public class SpriteMaskingPart : MonoBehaviour
{
}
