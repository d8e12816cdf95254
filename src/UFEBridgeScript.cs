using UnityEngine;

public class UFEBridgeScript : MonoBehaviour
{
    /// <summary>
    /// NONE outside the fighting engine's menus, where the menu player shows.
    /// </summary>
    public enum MenuState
    {
        NONE,
        FIGHT_MENU,
        VERSUS_MENU,
    }

    public static MenuState state;
}
