// The engine player's part: boots the engine stand-in, registers the scene table, loads the first scene
// and carries out the input words (tap, drag, key, wait, send, gui, type, text).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using OBTAVEL;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
	public static class Player
	{
		public const string FirstScene = "MainMenu";

		/// Boots the engine and loads the scene (the first scene by default). dataPath: where PlayerPrefs are kept (null: memory only).
		public static void Start(string scene = null, string dataPath = null)
		{
			Engine.Boot(dataPath);
			SceneTable.Register();
			if (scene != null && scene != FirstScene) SceneTable.MakePersistentObjects();
			SceneManager.LoadScene(scene ?? FirstScene);
			Engine.Step();
		}

		/// Splits a word-line into words; double quotes keep a name with spaces together.
		public static List<string> Words(string line)
		{
			var words = new List<string>();
			var sb = new StringBuilder();
			bool quoted = false, any = false;
			foreach (char c in line)
			{
				if (c == '"') { quoted = !quoted; any = true; continue; }
				if (char.IsWhiteSpace(c) && !quoted) { if (any) words.Add(sb.ToString()); sb.Clear(); any = false; continue; }
				sb.Append(c); any = true;
			}
			if (any) words.Add(sb.ToString());
			return words;
		}

		/// Carries out one word-line; a wrong line or an unknown name is reported in the log.
		public static void Do(string line)
		{
			var w = Words(line);
			if (w.Count == 0) return;
			string verb = w[0].ToLowerInvariant();
			switch (verb)
			{
				case "tap" when w.Count == 2: Engine.Tap(w[1]); break;
				case "drag" when w.Count == 3: Engine.Drag(w[1], w[2]); break;
				case "key" when w.Count == 2:
					if (Enum.TryParse(w[1], true, out KeyCode key)) Engine.Key(key);
					else Engine.WriteLog("No key named '" + w[1] + "'");
					break;
				case "wait" when w.Count == 2:
					if (float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s)) Engine.Run(s);
					else Engine.WriteLog("Not a number of seconds: '" + w[1] + "'");
					break;
				case "send" when w.Count == 3:
					var go = Engine.Find(w[1]);
					if (go == null) Engine.WriteLog("No object named '" + w[1] + "'");
					else if (!Engine.SendEvent(go, w[2])) Engine.WriteLog("No method '" + w[2] + "' on '" + w[1] + "'");
					Engine.Step();
					break;
				case "gui" when w.Count == 2: Engine.Gui(w[1]); break;
				case "type" when w.Count == 3: Engine.Type(w[1], w[2]); break;
				case "text" when w.Count == 2:
					var shown = Engine.Find(w[1]);
					if (shown == null) Engine.WriteLog("No object named '" + w[1] + "'");
					else if (shown.GetComponent<UnityEngine.UI.Text>() != null) Engine.WriteLog(w[1] + " shows: " + shown.GetComponent<UnityEngine.UI.Text>().text);
					else if (shown.GetComponent<TextMesh>() != null) Engine.WriteLog(w[1] + " shows: " + shown.GetComponent<TextMesh>().text);
					else Engine.WriteLog("'" + w[1] + "' has no text");
					break;
				default: Engine.WriteLog("Unknown input: " + line + " (tap NAME, drag NAME TARGET, key KEYCODE, wait SECONDS, send NAME METHOD, gui LABEL, type NAME TEXT, text NAME)"); break;
			}
		}
	}
}
