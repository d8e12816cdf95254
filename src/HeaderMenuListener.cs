/*
 * Drives the header bar. On start it loads the selected team into ControllerScript.team1 and shows
 * the coin total and player name. Its buttons open sub-menus, add coins, return to the main menu
 * or pass ad requests to the AdManager on the UI-tagged object. updateCoins is the shared refresh
 * that other screens call after they change coins or the name.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeaderMenuListener : MonoBehaviour {
    public Text coinsLabel;
    public Text playerName;


    void Start()
    {
        GameConstants.loadMySelectedTeam();
        ControllerScript.team1 = GameConstants.mySelectedTeam;
        updateCoins();
        coinsLabel.text = "" + GameConstants.getCoins();
        playerName.text = "" + GameConstants.getPlayerName();
        Debug.Log("11///////////////  " + GameConstants.getPlayerName());


        // Copies the shown name into the UFE character entry for the current player index, and
        // also into PlayerPrefs under a temporary key.
        UFE.config.characters[GameConstants.getCurrentPlayer()].characterName = playerName.text;
       
        PlayerPrefs.SetString("tempPlayerName", playerName.text);

    }
    void Update()
    {
        
    }

    public void updateCoins()
    {
        // Pops the label up from zero scale, then a second tween settles it back to unit scale
        // after 0.05 s; both ignore time scale, so they still run while the game is paused.
        iTween.ScaleFrom(coinsLabel.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
        iTween.ScaleTo(coinsLabel.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "Time", 0.2f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.05f));
        coinsLabel.text = "" + GameConstants.getCoins();
        playerName.text = "" + GameConstants.getPlayerName();
        UFE.config.characters[GameConstants.getCurrentPlayer()].characterName = playerName.text;
    }
    public void settingsButtonClicked()
    {
        Instantiate(Resources.Load("SubMenus/SettingsMenu"));
    }
    public void addCoinsButtonClicked()
    {
        // Adds a flat 100 coins per click, then refreshes the label.
        GameConstants.updateCoins(GameConstants.getCoins() + 100);
        updateCoins();
    }

    public void updateProfileButtonClicked()
    {
        Instantiate(Resources.Load("Menus/PlayerProfileMenu"));

        Debug.Log("///////1");
    }
    public void homeButtonClicked()
    {
        // Does nothing when the game is already on the main menu or the post-custom player menu,
        // so no scene reload happens there.
        if (MenuManager.state != MenuManager.MenuState.MAIN_MENU && MenuManager.state != MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU)
        {
            MenuManager.state = MenuManager.MenuState.MAIN_MENU;
            ControllerScript.LoadMainMenuScene();
        }
    }
    public void enableHomeButton()
    {        
    }
    public void disableHomeButton()
    {
    }
    public void enableSettingButton()
    {
    }
    public void disableSettingButton()
    {
    }
    public void moreGamesButtonClicked()
    {
        GameObject UImanager = GameObject.FindGameObjectWithTag("UI");
        if (UImanager != null)
        {
            AdConstants.currentState = AdConstants.States.OnMoreGames;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();

        }
    }
    public void WatchVideoAdsClicked()
    {
        GameConstants.PinUpButtonClick = false;
        AdConstants.currentState = AdConstants.States.OnRewarded;
        GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
    }
  
}
