// Stand-in for the fighting engine (UFE): its config, game mode, round timer, CPU switch,
// the fighters' sub-state and the battle GUI, as far as the game's scripts call them.
using UnityEngine;
using UnityEngine.UI;

public enum GameMode
{
    VersusMode,
    MapMode,
}

public enum SubStates
{
    Resting,
    Stunned,
}

public class CharacterInfo
{
    public string characterName;
    public float currentGaugePoints;
    public float maxGaugePoints;
}

public class GlobalInfo
{
    public CharacterInfo[] characters;
    public CharacterInfo player1Character;
}

public class UFE
{
    public static GlobalInfo config;
    public static GameMode gameMode;
    public static bool timerPaused;
    /// <summary>Whether the CPU drives player 1 or 2.</summary>
    public static bool[] cpu = new bool[3];

    public static void PauseTimer()
    {
        timerPaused = true;
    }

    public static void PlayTimer()
    {
        timerPaused = false;
    }

    public static void SetCPU(int player, bool cpuToggle)
    {
        cpu[player] = cpuToggle;
    }
}

public class ControlsScript : MonoBehaviour
{
    public SubStates currentSubState;
}

public class PlayerGUI
{
    public GameObject lifeBar;
    public GameObject gaugeMeter;
}

public class DefaultBattleGUI : MonoBehaviour
{
    public static DefaultBattleGUI Share;
    public PlayerGUI player1GUI;
    public PlayerGUI player2GUI;
    public Text TutorialMsg;
    public GameObject JoyStickArrow;
    public GameObject ButtonsArrow;
    public GameObject PointsArrow;
    public GameObject StaminaArrow;

    void Awake()
    {
        Share = this;
    }
}
