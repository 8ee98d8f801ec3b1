// The scene table: for each scene name the game loads, its build index (the OBTAVEL.Scenes value) and the
// objects its scripts look up or have serialized, named as the scripts name them, with blank art.
using System;
using System.Collections.Generic;
using System.Linq;
using OBTAVEL;
using UnityEngine;

namespace Host
{
	public static partial class SceneTable
	{
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

		public static bool IsScene(string name) { return Enum.GetNames(typeof(Scenes)).Contains(name); }

		public static void Register()
		{
			foreach (Scenes s in Enum.GetValues(typeof(Scenes)))
				if (s != Scenes.None) Engine.DefineScene(s.ToString(), (int)s, builders.TryGetValue(s.ToString(), out var b) ? b : null);
		}

		/// The first scene's objects that keep themselves across scenes, for a start in another scene.
		public static void MakePersistentObjects() { }
	}
}
