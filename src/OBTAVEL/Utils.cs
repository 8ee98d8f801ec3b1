using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace OBTAVEL
{
	public static class Utils
	{
		/// <summary>
		/// Parses an enum value by name; the default when the name is not one of T's.
		/// </summary>
		public static T ToEnum<T>(string value, T defaultValue) where T : struct
		{
			T result;
			return !string.IsNullOrEmpty(value) && Enum.TryParse(value, out result) && Enum.IsDefined(typeof(T), result) ? result : defaultValue;
		}

		public static string ConvertToString<T>(T[] items)
		{
			return items == null ? "null" : "[" + string.Join(", ", items.Select(i => Convert.ToString(i))) + "]";
		}

		/// <summary>
		/// The platform the game is built for; here, without an editor build target, the platform it runs on.
		/// </summary>
		public static RuntimePlatform GetTargetPlatform()
		{
			return Application.platform;
		}

		/// <summary>
		/// A new settings asset of type T named after the path's file. There is no asset database here, so no file is written.
		/// </summary>
		public static T CreateScriptableAsset<T>(string assetPath) where T : ScriptableObject
		{
			T asset = ScriptableObject.CreateInstance<T>();
			asset.name = System.IO.Path.GetFileNameWithoutExtension(assetPath);
			return asset;
		}

		/// <summary>
		/// The MD5 hash of the text's UTF-8 bytes, as 32 lower-case hex digits.
		/// </summary>
		public static string Md5Sum(string text)
		{
			using (var md5 = MD5.Create())
			{
				var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
				var sb = new StringBuilder(hash.Length * 2);
				foreach (var b in hash)
					sb.Append(b.ToString("x2"));
				return sb.ToString();
			}
		}

		/// <summary>
		/// Stores the current UTC time (DateTime ticks) under the key.
		/// </summary>
		public static void SetCurrentTimeToPref(string key)
		{
			PlayerPrefs.SetString(key, DateTime.UtcNow.Ticks.ToString());
		}

		/// <summary>
		/// A copy of the array one longer, with the item at the end.
		/// </summary>
		public static T[] CopyAndAddToEnd<T>(T[] array, T item)
		{
			int length = array == null ? 0 : array.Length;
			var result = new T[length + 1];
			if (length > 0)
				Array.Copy(array, result, length);
			result[length] = item;
			return result;
		}

		public static void LogException(Exception exception, string tag)
		{
			Debug.LogError(tag + ": " + exception);
		}
	}
}
