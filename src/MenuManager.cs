/*
 * Keeps one shared menu state, one of three values, in a static field.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public enum MenuState
    {
        MAIN_MENU,
        PLAYER_POSTCUSTOM_MENU,
        SUDDEN_DEATH_MENU,
    }

    public static MenuState state;
}
