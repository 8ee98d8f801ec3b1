/*
 * Holds the menu's buttons and exit panel for MenuController.
 */
using Assets._Scripts.All.Abstract;
using UnityEngine;

namespace Assets._Scripts.Menu
{
    internal class Interface : MonoBehaviour
    {
        public Button[] Buttons;
        public ExitPanel ExitPanel;
    }
}
