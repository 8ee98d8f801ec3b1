using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The dress-up scene's wardrobe: every thing in it, handing the characters the things they want, and the
/// thought cloud ("cloud1_ctrlr_") showing what the current character wants.
/// </summary>
public class EntityController : MonoBehaviour
{
	public static EntityController instance;
	public List<Entity> list_allEntities = new List<Entity>();
	public GameObject goCloud;
	public Animator animCloud;
	List<GameObject> list_CloudPictures = new List<GameObject>();

	void Awake()
	{
		instance = this;
		list_allEntities.AddRange(FindObjectsOfType<Entity>());
		goCloud = (GameObject)Helpers.Find("cloud1_ctrlr_", typeof(GameObject));
		animCloud = (Animator)Helpers.Find("cloud1_ctrlr_", typeof(Animator));
	}

	/// <summary>
	/// Gives each character that wants nothing its wantedCount free things that fit it, each for another
	/// body part, picked at random and marked reserved.
	/// </summary>
	public void SetWantedEntities()
	{
		foreach (EntityPlayer player in FindObjectsOfType<EntityPlayer>())
		{
			if (player.list_MyWantedEntities.Count > 0)
				continue;
			List<Entity> free = list_allEntities.FindAll(e => !e.reserved && (e.genderType == EntityGenderType.unisex || e.genderType == player.genderType));
			while (free.Count > 0 && player.list_MyWantedEntities.Count < player.wantedCount)
			{
				Entity pick = free[Random.Range(0, free.Count)];
				free.RemoveAll(e => e.entityPart == pick.entityPart);
				pick.reserved = true;
				player.list_MyWantedEntities.Add(pick);
			}
		}
	}

	/// <summary>
	/// Shows a picture of each thing the character wants in the cloud, at "CloudEntityPos_1", "_2", ...
	/// </summary>
	public void CloudSetWantedEntity(PlayerController _pc)
	{
		foreach (GameObject picture in list_CloudPictures)
			Destroy(picture);
		list_CloudPictures.Clear();
		List<Entity> wanted = _pc.GetComponent<EntityPlayer>().list_MyWantedEntities;
		for (int i = 0; i < wanted.Count; i++)
		{
			GameObject picture = new GameObject(wanted[i].name);
			picture.AddComponent<SpriteRenderer>().sprite = wanted[i].GetComponent<SpriteRenderer>().sprite;
			picture.transform.SetParent(goCloud.transform.Find("CloudEntityPos_" + (i + 1)), false);
			list_CloudPictures.Add(picture);
		}
		goCloud.SetActive(true);
	}

	public void CloudHide()
	{
		animCloud.Play("cloud_finish");
	}
}
