using System;
using System.Linq;
using UnityEngine;

namespace OBTAVEL.SceneManagement
{
	/// <summary>
	/// Marks a class whose one instance is created at start-up and, if it is an ISceneOffer, registered with the scene loader.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class InitializeSceneOfferAttribute : Attribute
	{
		[RuntimeInitializeOnLoadMethod]
		static void CreateOffers()
		{
			var marked = typeof(InitializeSceneOfferAttribute).Assembly.GetTypes()
				.Where(t => !t.IsAbstract && t.IsDefined(typeof(InitializeSceneOfferAttribute), false));
			foreach (var type in marked)
			{
				var offer = Activator.CreateInstance(type) as ISceneOffer;
				if (offer != null)
				{
					SceneLoaderBase.AddOffer(offer);
					Debug.Log("InitializeSceneOffer: " + type.Name + " registered");
				}
				else
					Debug.LogWarning("InitializeSceneOffer: " + type.Name + " is not an ISceneOffer and is not registered");
			}
		}
	}
}
