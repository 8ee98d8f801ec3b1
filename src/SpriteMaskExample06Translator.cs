/*
 * Swings the target about its starting local position, offsetting it by (max - min) scaled by the
 * sine of time.
 */
using UnityEngine;

public class SpriteMaskExample06Translator : MonoBehaviour
{
	public Transform target;

	public Vector2 min;

	public Vector2 max;

	private Vector2 basePosition;

	private Vector2 deltaPosition;

	private void Start()
	{
		basePosition = target.localPosition;
		deltaPosition = max - min;
	}

	private void Update()
	{
		// The sine runs from -1 to 1, so the offset spans -(max - min) to +(max - min), and only
		// the difference between min and max matters.
		float y = Mathf.Sin(Time.time);
		Vector2 vector = deltaPosition;
		vector.Scale(new Vector2(y, y));
		// Adding two Vector2 values gives a Vector2, so the local z becomes 0.
		target.localPosition = basePosition + vector;
	}
}
