/*
 * Tags a draggable scene object with a base type and an id. For the ice cream cup base type, Awake
 * finds child sprites and anchor transforms by name. Other code then uses this component to
 * recolor the scoop and syrup sprites from an ingredient id, to play and query Animator states,
 * and to pick the anchor that matches a dropped decoration. The color setters and GetFineryPos
 * rely on Awake having found those children. For other base types, the public fields keep whatever
 * the Inspector assigned, and the private anchors stay null.
 */
using UnityEngine;

public class Scene12_Ingredient : MonoBehaviour
{
    public IngredientBaseType currentIngreientBaseType; //тип
    public IngredientType currentIngredientType; //id
    public bool isNeedMoveBackAfterTrueMove;

    public Animator anim;

    //Только для стаканчика
    public SpriteRenderer spriteCurRojok;
    public SpriteRenderer spriteCurSyrup;
    private Transform FineryPos_cherry, FineryPos_star, FineryPos_umbrella, FineryPos_lemon;

    public float cloudScaleFactor = 1f;

    void Awake()
    {
        // Only cups scan their children. Passing true includes inactive children and the object
        // itself. Scoop and syrup need an exact name, while anchors only need the name to contain
        // the text, so a name such as "FineryPos_cherry (1)" also matches. When several children
        // match, the last one found wins.
        if (currentIngreientBaseType == IngredientBaseType.IceCreamCup)
        {
            foreach (Transform trans in GetComponentsInChildren<Transform>(true))
            {
                if (trans.name == "iceCream")
                    spriteCurRojok = trans.GetComponent<SpriteRenderer>();
                else if (trans.name == "Sirop")
                    spriteCurSyrup = trans.GetComponent<SpriteRenderer>();
                else if (trans.name.Contains("FineryPos_cherry"))
                    FineryPos_cherry = trans;
                else if (trans.name.Contains("FineryPos_star"))
                    FineryPos_star = trans;
                else if (trans.name.Contains("FineryPos_umbrella"))
                    FineryPos_umbrella = trans;
                else if (trans.name.Contains("FineryPos_lemon"))
                    FineryPos_lemon = trans;
            }
            // The Animator is fetched here only for cups, so every other type depends on an
            // Inspector-assigned anim before AnimPlay or CheckAnim is called.
            anim = GetComponent<Animator>();
        }
    }

    public void SetRojokIceCreamColor(IngredientType _wantedIcecream)
    {
        // Any id other than these four ice cream ids leaves the scoop color unchanged. Alpha is
        // always 255.
        switch (_wantedIcecream)
        {
            case IngredientType.icecream_Chocolade:
                spriteCurRojok.color = new Color32(127, 97, 81, 255);
                break;
            case IngredientType.icecream_Cherry:
                spriteCurRojok.color = new Color32(174, 43, 43, 255);
                break;
            case IngredientType.icecream_Orange:
                spriteCurRojok.color = new Color32(247, 151, 28, 255);
                break;
            case IngredientType.icecream_Creamy:
                spriteCurRojok.color = new Color32(252, 242, 162, 255);
                break;
        }
    }

    public void SetRojokSiropColor(IngredientType _wantedIcecream)
    {
        // As with the scoop, ids outside the four syrup cases leave the syrup sprite untouched.
        switch (_wantedIcecream)
        {
            case IngredientType.syrup_Chocolade:
                spriteCurSyrup.color = new Color32(157, 118, 97, 255);
                break;
            case IngredientType.syrup_Kiwi:
                spriteCurSyrup.color = new Color32(121, 204, 0, 255);
                break;
            case IngredientType.syrup_Strawberry:
                spriteCurSyrup.color = new Color32(240, 64, 80, 255);
                break;
            case IngredientType.syrup_Creamy:
                spriteCurSyrup.color = new Color32(247, 247, 141, 255);
                break;
        }
    }

    public void AnimPlay(string _name)
    {
        anim.Play(_name);
    }

    public bool CheckAnim(string _animNameCompare)
    {
        // Compares only the short-name hash of the current state on layer 0. It returns true for
        // the whole time that state is current, whatever its progress.
        return anim.GetCurrentAnimatorStateInfo(0).shortNameHash == Animator.StringToHash(_animNameCompare);
    }

    public Transform GetFineryPos(DragGame_Child _finery)
    {
        // The dragged child must carry its own Scene12_Ingredient, because its id selects the
        // anchor; lime maps to the lemon anchor. Any non-finery id returns null, and so does a cup
        // whose anchor child was not found.
        if (_finery.GetComponent<Scene12_Ingredient>().currentIngredientType == IngredientType.finery_Cherry)
            return FineryPos_cherry;
        else if (_finery.GetComponent<Scene12_Ingredient>().currentIngredientType == IngredientType.finery_Lime)
            return FineryPos_lemon;
        else if (_finery.GetComponent<Scene12_Ingredient>().currentIngredientType == IngredientType.finery_SugarStars)
            return FineryPos_star;
        else if (_finery.GetComponent<Scene12_Ingredient>().currentIngredientType == IngredientType.finery_Umbrella)
            return FineryPos_umbrella;
        return null;
    }
}
