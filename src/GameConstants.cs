using UnityEngine;

/// <summary>
/// The game's saved state: coins, the player's name and character, unlocked items and the knockout
/// tournament, kept in PlayerPrefs.
/// </summary>
public class GameConstants : MonoBehaviour
{
    public static bool PinUpButtonClick;
    public static int MapLevelNo;
    /// <summary>
    /// 1 when the player won the knockout tournament.
    /// </summary>
    public static int isSuddenMatchWinner;
    public static int coinsToWinSuddenDeathTournament = 500;
    public static int mySelectedTeam;

    /// <summary>
    /// Character button N costs itemPrice[N - 1] and unlocks "Player" + (N + 10); the first is free.
    /// </summary>
    public static int[] itemPrice = { 0, 300, 500, 800 };

    public static int getCoins()
    {
        return PlayerPrefs.GetInt("coins", 0);
    }

    public static void updateCoins(int coins)
    {
        PlayerPrefs.SetInt("coins", coins);
        PlayerPrefs.Save();
    }

    public static string getPlayerName()
    {
        return PlayerPrefs.GetString("playerName", "Player");
    }

    /// <summary>
    /// The chosen character with the +10 offset; the first character, 11, before any is saved.
    /// </summary>
    public static int getCurrentPlayer()
    {
        return PlayerPrefs.GetInt("currentPlayer", 11);
    }

    public static void saveCurrentPlayer(int player)
    {
        PlayerPrefs.SetInt("currentPlayer", player);
        PlayerPrefs.Save();
    }

    public static bool isItemUnlocked(string itemName)
    {
        return PlayerPrefs.GetInt(itemName, 0) == 1;
    }

    public static void unlockItem(string itemName)
    {
        PlayerPrefs.SetInt(itemName, 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Unlocks the characters that cost nothing.
    /// </summary>
    public static void unlockLimitedItems()
    {
        for (int i = 0; i < itemPrice.Length; i++)
        {
            if (itemPrice[i] == 0)
            {
                unlockItem("Player" + (i + 11));
            }
        }
    }

    public static void loadMySelectedTeam()
    {
        mySelectedTeam = PlayerPrefs.GetInt("mySelectedTeam", 1);
    }

    /// <summary>
    /// The tournament is over: the knockout match number goes back to 0.
    /// </summary>
    public static void saveSuddenDeathTournament()
    {
        UFEGameConstants.setKnockoutMatchNumber(0);
        PlayerPrefs.Save();
    }
}
