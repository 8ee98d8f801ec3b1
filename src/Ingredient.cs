/// <summary>
/// One choice for an ice-cream order: which cone, ice cream, syrup or topping it is, and the clip Pepa says
/// to name it.
/// </summary>
[System.Serializable]
public class Ingredient
{
	public IngredientType ingredientType;
	public string phrase;
}
