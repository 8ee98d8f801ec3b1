using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What a character wears: the things it wants now (the dress-up scene's cloud), putting one on (kept in
/// PlayerPrefs per character and body part) and, in later scenes, putting the kept ones back on.
/// </summary>
public class EntityPlayer : MonoBehaviour
{
	public EntityGenderType genderType;
	public int wantedCount = 2;
	public List<Entity> list_MyWantedEntities = new List<Entity>();
	Transform[] worn = new Transform[4];

	/// <summary>
	/// Makes the next wanted things current: when none is left, the wardrobe hands out new ones.
	/// </summary>
	public void SetNextEntity()
	{
		if (list_MyWantedEntities.Count == 0)
			EntityController.instance.SetWantedEntities();
	}

	/// <summary>
	/// Moves the wardrobe's thought cloud over this character (its child "CloudPos").
	/// </summary>
	public void SetCloud()
	{
		EntityController.instance.goCloud.transform.position = transform.Find("CloudPos").position;
	}

	public bool CheckAmIWanThisEntity(Entity _entity)
	{
		return _entity && list_MyWantedEntities.Contains(_entity);
	}

	/// <summary>
	/// Puts the thing on and keeps its name, so that later scenes put it on again (LoadPlayerEntity).
	/// </summary>
	public void PlaceCorrectEntity(Entity _entity)
	{
		PlaceCorrectEntityWithoutSave(_entity);
		PlayerPrefs.SetString(Key(_entity.entityPart), _entity.name);
		PlayerPrefs.Save();
	}

	public void PlaceCorrectEntityWithoutSave(Entity _entity)
	{
		list_MyWantedEntities.Remove(_entity);
		_entity.reserved = true;
		if (_entity.GetComponent<Collider2D>())
			_entity.GetComponent<Collider2D>().enabled = false;
		Wear(_entity.transform, _entity.entityPart);
	}

	/// <summary>
	/// Puts back on the things kept for this character, for the parts whose flag is set (head, body, leg,
	/// hand); each is made from the prefab "Resources/Entities/" + its name.
	/// </summary>
	public void LoadPlayerEntity(bool _head, bool _body, bool _leg, bool _hand = true)
	{
		bool[] parts = { _head, _body, _leg, _hand };
		for (int i = 0; i < parts.Length; i++)
		{
			string entityName = PlayerPrefs.GetString(Key((EntityPart)i));
			if (!parts[i] || entityName == string.Empty)
				continue;
			GameObject go = Instantiate(Resources.Load<GameObject>("Entities/" + entityName));
			go.name = entityName;
			Wear(go.transform, (EntityPart)i);
		}
	}

	/// <summary>
	/// Puts the thing at the character's place for its part (the child "EntityPos_" + part, else the
	/// character itself); what was worn there before goes.
	/// </summary>
	void Wear(Transform _item, EntityPart _part)
	{
		if (worn[(int)_part] && worn[(int)_part] != _item)
			Destroy(worn[(int)_part].gameObject);
		worn[(int)_part] = _item;
		Transform place = transform.Find("EntityPos_" + _part.ToString());
		_item.SetParent(place ? place : transform);
		_item.localPosition = Vector3.zero;
	}

	string Key(EntityPart _part)
	{
		return "Entity_" + GetComponent<PlayerController>().playerType.ToString() + "_" + _part.ToString();
	}
}
