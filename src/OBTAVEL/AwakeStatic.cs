using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace OBTAVEL
{
	/// <summary>
	/// Marks a static method that runs once when the game starts. Methods marked late run after the others.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class AwakeStatic : Attribute
	{
		private static readonly HashSet<Type> done = new HashSet<Type>();

		public readonly bool late;

		public AwakeStatic(bool late)
		{
			this.late = late;
		}

		/// <summary>
		/// Records that the type's static awake has run, so that it is not run again.
		/// </summary>
		public static void Done(Type type)
		{
			done.Add(type);
		}

		public static bool IsDone(Type type)
		{
			return done.Contains(type);
		}

		[RuntimeInitializeOnLoadMethod]
		private static void RunAll()
		{
			var methods = typeof(AwakeStatic).Assembly.GetTypes()
				.SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				.Select(m => new { method = m, attr = m.GetCustomAttribute<AwakeStatic>() })
				.Where(x => x.attr != null)
				.OrderBy(x => x.attr.late)
				.ToList();
			foreach (var x in methods)
			{
				if (IsDone(x.method.DeclaringType))
					continue;
				try
				{
					x.method.Invoke(null, null);
				}
				catch (TargetInvocationException e)
				{
					Debug.LogException(e.InnerException);
				}
			}
		}
	}
}
