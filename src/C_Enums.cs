/*
 * Holds three nested enums for button kinds, locations and languages; the component itself has no
 * behaviour.
 */
using UnityEngine;

public class C_Enums : MonoBehaviour {


    /// <summary>
    /// Members take 0, 1, 2 … in order, and Unity saves enum fields by that number, so inserting or
    /// reordering members changes saved choices.
    /// </summary>
    public enum me_ButtonType
    {
        Lang,
        SoundOn,
        SoundOff,
        Back,
        Like,
        MoreGame,
        Play,
        MainMenu,
        Buy,
        Exit,
        Game1,
        Game2,
        Game3,
        Game4,
        Game5
    }
    //-------------------------
    public enum me_typeLocation
    { 
        Menu,
        GameLogo,
        Game1,
        Game2, 
        Game3, 
        Game4, 
        Game5 
    }
    //------------------------
    public enum me_Local
    { 
        ENG, 
        RUS, 
        FRA, 
        PORT,
        ISP 
    }
}
