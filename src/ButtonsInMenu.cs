/*
 * Empty component with no members; attaching it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class ButtonsInMenu : MonoBehaviour
{

}
