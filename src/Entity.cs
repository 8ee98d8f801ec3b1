using UnityEngine;

/// <summary>
/// A thing a character can put on (a hat, a dress, shoes, something held in the hand): the body part it goes
/// on, who it fits, whether a character already wants it, and the glow shown while it is wanted.
/// </summary>
public class Entity : MonoBehaviour
{
	public EntityPart entityPart;
	public EntityGenderType genderType;
	public bool reserved;
	public GameObject bloom;

	public void TurnONBloom()
	{
		if (bloom)
			bloom.SetActive(true);
	}

	public void TurnOFFBloom()
	{
		if (bloom)
			bloom.SetActive(false);
	}
}
