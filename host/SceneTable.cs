// The scene table: for each scene name the game loads, its build index (the OBTAVEL.Scenes value) and the
// objects its scripts look up or have serialized, named as the scripts name them, with blank art.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OBTAVEL;
using UnityEngine;

namespace Host
{
	public static partial class SceneTable
	{
		public static bool IsScene(string name) { return Enum.GetNames(typeof(Scenes)).Contains(name) || Builder(name) != null; }

		public static void Register()
		{
			foreach (var s in new[] { ("CarTripStart", 100), ("CarTrip", 2) }) Engine.DefineScene(s.Item1, s.Item2, Builder(s.Item1));
			foreach (Scenes s in Enum.GetValues(typeof(Scenes)))
				if (s != Scenes.None) Engine.DefineScene(s.ToString(), (int)s, Builder(s.ToString()));
		}

		/// A scene's builder is the static method of this class named after it (in host/Scenes/); a scene without one loads empty.
		static Action Builder(string scene)
		{
			var m = typeof(SceneTable).GetMethod(scene, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, Type.EmptyTypes);
			return m == null ? null : (Action)Delegate.CreateDelegate(typeof(Action), m);
		}

		/// The first scene's objects that keep themselves across scenes, for a start in another scene.
		public static void MakePersistentObjects() { AddCytarenSdk(); }
	}
}
