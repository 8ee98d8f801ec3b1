using UnityEngine;

/// <summary>
/// One ice-cream order: the cone, ice cream, syrup and topping asked for, the step being made now, and the
/// cone being built on the train.
/// </summary>
public class OrderParams
{
	public Ingredient rojok;
	public Ingredient iceCream;
	public Ingredient syrup;
	public Ingredient finery;
	public BoxCollider2D bcIcecreamPlace;
	public Transform currentRojok;
	public Animator animRojok;
	public IngredientType currentTargetIngredientType;
	public IngredientBaseType currentIngredientBaseType;

	/// <summary>
	/// The stop under the machine's tap of the ordered ice cream ("PodstavkaTrain_" + its type).
	/// </summary>
	public Transform IcecreamPositionInMachine()
	{
		return GameObject.Find("PodstavkaTrain_" + iceCream.ingredientType.ToString()).transform;
	}
}
