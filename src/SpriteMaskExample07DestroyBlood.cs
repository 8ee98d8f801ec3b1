/*
 * Fades the sprite's alpha linearly to zero over three seconds, then destroys the whole
 * GameObject.
 */
using System;
using UnityEngine;

public class SpriteMaskExample07DestroyBlood : MonoBehaviour
{
	private float startTime;

	public SpriteRenderer sr;

	private void Start()
	{
		startTime = Time.time;
	}

	private void Update()
	{
		// num is the elapsed fraction of three seconds, so after 1.5 s the alpha is 0.5.
		float num = (Time.time - startTime) / 3f;

		if (num > 1f)
		{
			enabled = false;
			UnityEngine.Object.Destroy(gameObject);
		}
		else
		{
			sr.color = new Color(1f, 1f, 1f, 1f - num);
		}
	}
}
