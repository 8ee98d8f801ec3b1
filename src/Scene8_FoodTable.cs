/*
 * Builds the table's six food slots and hands them to the tray. Opening sends tray food to these
 * slots, and closing sends it back and hides the table.
 */
using System.Collections.Generic;
using UnityEngine;

public class Scene8_FoodTable : MonoBehaviour
{
    Scene8_Podnos podnos;
	// Use this for initialization
	void Awake ()
    {
        podnos = FindObjectOfType<Scene8_Podnos>();

        // Slot i-1 holds child FoodPos_i, so list order pairs each slot with the tray place of the
        // same index.
        for (int i = 1; i <= 6; i++)
        {
            FoodTablePlace fp = new FoodTablePlace();
            fp.position = transform.Find("FoodPos_" + i);
            list_FoodTablePlace.Add(fp);
        }
	}
	
	void Start ()
    {
	
	}

    void Update()
    {

    }

    public List<FoodTablePlace> list_FoodTablePlace = new List<FoodTablePlace>();

    /// <summary>
    /// Вызывается из кнопки закрытия стола
    /// </summary>
    public void CloseTable()
    {
        podnos.ReturnFromTable();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Вызывается при открытии стола
    /// </summary>
    public void OpenTable()
    {
        podnos.OpenTable(list_FoodTablePlace);
    }
}
