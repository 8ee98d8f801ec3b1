using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Finds scene objects by name, inactive ones included.
/// </summary>
public static class Helpers
{
	private static GameObject[] AllObjects()
	{
		return Resources.FindObjectsOfTypeAll<GameObject>().Where(g => g.scene.IsValid()).ToArray();
	}

	public static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? AllObjects().FirstOrDefault(g => g.name == name);
	}

	/// <summary>
	/// The object's component of that type, or the object itself when the type is GameObject.
	/// </summary>
	public static object Find(string name, Type type)
	{
		GameObject go = Find(name);
		if (go == null)
			return null;
		return type == typeof(GameObject) ? (object)go : go.GetComponent(type);
	}

	public static GameObject[] FindAll(string namePart)
	{
		return AllObjects().Where(g => g.name.Contains(namePart)).ToArray();
	}
}
