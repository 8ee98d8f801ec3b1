// The start: dotnet run --project host -- [SCENE] [word-line ...]; without word-lines it reads them from standard input.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Engine.OnLog += Console.WriteLine;
			string scene = null;
			var lines = args.ToList();
			if (lines.Count > 0 && SceneTable.IsScene(lines[0])) { scene = lines[0]; lines.RemoveAt(0); }
			string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game-host");
			Player.Start(scene, data);
			bool fromInput = args.Length == 0 || (scene != null && lines.Count == 0);
			var source = fromInput ? ReadLines() : lines;
			foreach (var line in source)
			{
				if (Engine.Quitting) break;
				Console.WriteLine("> " + line);
				Player.Do(line);
			}
			Application.Quit();
			return 0;
		}

		static System.Collections.Generic.IEnumerable<string> ReadLines()
		{
			string line;
			while ((line = Console.In.ReadLine()) != null) yield return line;
		}
	}
}
