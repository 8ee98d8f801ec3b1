using UnityEngine;

/// <summary>
/// One place on the opened tray table where a food from the tray is laid out.
/// </summary>
public class FoodTablePlace
{
	public Transform position;
}
