// Helpers the scene builders use to make a scene's objects: named objects with components, UI objects,
// serialized fields set by name (public or private, as the inspector would), and blank art.
using System;
using System.Reflection;
using UnityEngine;

namespace Host
{
	public static partial class SceneTable
	{
		/// A new object in the scene being built, under the parent if given, at a local position.
		static GameObject Obj(string name, Transform parent = null, float x = 0f, float y = 0f, params Type[] components)
		{
			var go = new GameObject(name, components);
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = new Vector3(x, y, 0f);
			return go;
		}

		/// A UI object (RectTransform) under the parent.
		static GameObject UI(string name, Transform parent, params Type[] components)
		{
			var go = new GameObject(name, typeof(RectTransform));
			foreach (var t in components) go.AddComponent(t);
			if (parent != null) go.transform.SetParent(parent, false);
			return go;
		}

		/// The main camera, orthographic as the game's 2D scenes use it.
		static Camera MainCamera(string name = "Main Camera", params Type[] components)
		{
			var go = Obj(name, null, 0f, 0f, components);
			go.tag = "MainCamera";
			go.transform.position = new Vector3(0f, 0f, -10f);
			return go.AddComponent<Camera>();
		}

		/// A tappable world object: a sprite with a box collider of the given size.
		static GameObject Sprite(string name, Transform parent = null, float x = 0f, float y = 0f, float size = 1f)
		{
			var go = Obj(name, parent, x, y);
			go.AddComponent<SpriteRenderer>().sprite = UnityEngine.Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));
			go.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
			return go;
		}

		/// Sets a serialized field (public or private, in the class or its bases) by name.
		static T Set<T>(T component, string field, object value)
		{
			for (var t = component.GetType(); t != null; t = t.BaseType)
			{
				var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (f != null) { f.SetValue(component, value); return component; }
			}
			throw new MissingFieldException(component.GetType().Name, field);
		}

		/// A blank sound or picture, named as the game names it.
		static AudioClip Clip(string name) { return AudioClip.Create(name, 44100, 1, 44100, false); }
		static UnityEngine.Sprite Art(string name) { var s = UnityEngine.Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f)); s.name = name; return s; }
	}
}
