/*
 * Four toolbar inspector modes, STANDART first as the default value.
 */
using UnityEngine;
using Telbevex.SpriteDeformerTools;


namespace Telbevex.SpriteDeformerTools
{
    public enum MainToolBarInspector
    {
        STANDART,
        EDIT_VERTICS,
        EDIT_BOUNDS,
        EDIT_COLOR
    }
}
