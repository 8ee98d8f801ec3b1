/*
 * Finds the six named spawn points below this object and fills them with food. Each of the three
 * prefabs given to InstantiateFood is created twice, parented to its point and registered with the
 * Scene8 instance.
 */
using UnityEngine;

public class Scene8_Table : MonoBehaviour
{
    Transform food_1;
    Transform food_2;
    Transform food_3;
    Transform food_4;
    Transform food_5;
    Transform food_6;


    // Use this for initialization
    void Awake ()
    {
        // Called without an argument, this skips inactive children and includes the object's own
        // transform. If names repeat, the last match in the array wins, and a missing name leaves
        // its field null.
        Transform[] tt = GetComponentsInChildren<Transform>();

        for (int i = 0; i < tt.Length; i++)
        {
            Transform t = tt[i];

            switch (t.name)
            {
                case "food_1":
                    food_1 = t;
                    break;
                case "food_2":
                    food_2 = t;
                    break;
                case "food_3":
                    food_3 = t;
                    break;
                case "food_4":
                    food_4 = t;
                    break;
                case "food_5":
                    food_5 = t;
                    break;
                case "food_6":
                    food_6 = t;
                    break;


                default:
                    break;

            }
        }
    }


    //ВЫЗЫВАЕТСЯ ИЗ МЕНЕДЖЕРА В SCENE8
    public void InstantiateFood(GameObject _food1, GameObject _food2, GameObject _food3)
    {
        GameObject food;

        //Food1
        food = Instantiate(_food1, food_1.position, Quaternion.identity);
        // Instantiate appends "(Clone)" to the name, so it is reset to the prefab name; the tray
        // matches wanted food by name.
        food.name = _food1.name;
        // Parenting after placement keeps the world position already set.
        food.transform.parent = food_1;
        Scene8.instance.FoodOnSceneAdd(food.GetComponent<Scene8_Food>());   //Инициируем этот объект фрукта

        food = Instantiate(_food1, food_2.position, Quaternion.identity);
        food.name = _food1.name;
        food.transform.parent = food_2;
        Scene8.instance.FoodOnSceneAdd(food.GetComponent<Scene8_Food>());

        //Food2
        food = Instantiate(_food2, food_3.position, Quaternion.identity);
        food.name = _food2.name;
        food.transform.parent = food_3;
        Scene8.instance.FoodOnSceneAdd(food.GetComponent<Scene8_Food>());

        food = Instantiate(_food2, food_4.position, Quaternion.identity);
        food.name = _food2.name;
        food.transform.parent = food_4;
        Scene8.instance.FoodOnSceneAdd(food.GetComponent<Scene8_Food>());

        //Food3
        food = Instantiate(_food3, food_5.position, Quaternion.identity);
        food.name = _food3.name;
        food.transform.parent = food_5;
        Scene8.instance.FoodOnSceneAdd(food.GetComponent<Scene8_Food>());

        food = Instantiate(_food3, food_6.position, Quaternion.identity);
        food.name = _food3.name;
        food.transform.parent = food_6;
        Scene8.instance.FoodOnSceneAdd(food.GetComponent<Scene8_Food>());
    }


    void Start ()
    {
	
	}

    void Update()
    {

    }
}
