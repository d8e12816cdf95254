using UnityEngine;
using UnityEngine.SceneManagement;

public class ControllerScript : MonoBehaviour
{
    /// <summary>
    /// The player's team and the opponent's; the opponent prefab is picked by team2.
    /// </summary>
    public static int team1;
    public static int team2;

    public static void LoadMainMenuScene()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
