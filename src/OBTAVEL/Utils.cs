using System;
using System.Linq;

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
	}
}
