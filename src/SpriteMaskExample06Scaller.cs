/*
 * Each frame squashes the target's X and stretches its Y by the same sine amount, so the scale
 * swings between 0.8 and 1.2 every 2π seconds.
 */
using UnityEngine;

public class SpriteMaskExample06Scaller : MonoBehaviour
{
	public Transform target;

	void Update()
	{
		float v = 0.2f * Mathf.Sin(Time.time);
		target.localScale = new Vector3(1f - v, 1f + v, 0f);
	}
}
