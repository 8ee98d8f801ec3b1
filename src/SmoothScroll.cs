/*
 * ScrollBase may drop an item past a border when isNeedScroll is false.
 */
using UnityEngine;

public class SmoothScroll : MonoBehaviour 
{
	public bool isNeedScroll = true;
}
