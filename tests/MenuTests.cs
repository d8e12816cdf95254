/*
 * Exercises the menu scene: the header bar, the character shop held by UserProfileData.Share, the
 * menu player's visibility and the ad camera that orbits under touch-pad drags. Saved values are
 * written to PlayerPrefs before openMenu so the scripts read them as the scene starts. Character
 * items named 1, 2 and 3 match the saved keys Player11, Player12 and Player13 and the objects
 * Lock12 and Lock13. When nothing is saved, 11 is the current player.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
    static HeaderMenuListener header => find<HeaderMenuListener>("Header");
    static UserProfileData profile => UserProfileData.Share;

    /// <summary>
    /// Runs one frame after loading so start-up code has read the saved values before any check.
    /// </summary>
    static void openMenu()
    {
        Scenes.menu();
        Engine.Run(Engine.step);
    }

    [Fact]
    public void headerShowsSavedStateAndAddsCoins()
    {
        PlayerPrefs.SetInt("coins", 250);
        PlayerPrefs.SetString("playerName", "Ali");
        PlayerPrefs.SetInt("currentPlayer", 12);
        PlayerPrefs.SetInt("mySelectedTeam", 3);
        openMenu();
        Assert.Equal("250", header.coinsLabel.text);
        Assert.Equal("Ali", header.playerName.text);
        // The saved name is also given to the current player's character, here index 12.
        Assert.Equal("Ali", UFE.config.characters[12].characterName);
        Assert.Equal(3, ControllerScript.team1);

        // Each click adds 100: 250 becomes 350 in the label and in the saved total.
        header.addCoinsButtonClicked();
        Assert.Equal("350", header.coinsLabel.text);
        Assert.Equal(350, GameConstants.getCoins());
    }

    [Fact]
    public void headerOpensMenusAndGoesHome()
    {
        openMenu();
        header.settingsButtonClicked();
        header.updateProfileButtonClicked();
        Assert.NotNull(GameObject.Find("SettingsMenu(Clone)"));
        Assert.NotNull(GameObject.Find("PlayerProfileMenu(Clone)"));

        // Home does nothing on the main and post-custom menus.
        foreach (var state in new[] { MenuManager.MenuState.MAIN_MENU, MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU })
        {
            MenuManager.state = state;
            header.homeButtonClicked();
            Assert.Equal(state, MenuManager.state);
            Assert.Null(SceneManager.requested);
        }

        // Only from other states, such as sudden death, does home switch to the main menu and
        // request the MainMenu scene.
        MenuManager.state = MenuManager.MenuState.SUDDEN_DEATH_MENU;
        header.homeButtonClicked();
        Assert.Equal(MenuManager.MenuState.MAIN_MENU, MenuManager.state);
        Assert.Equal("MainMenu", SceneManager.requested);
    }

    [Fact]
    public void headerAsksForAds()
    {
        openMenu();
        header.moreGamesButtonClicked();
        Assert.Equal(AdConstants.States.OnMoreGames, AdConstants.currentState);
        Assert.Contains("Ad asked for: OnMoreGames", logged);

        GameConstants.PinUpButtonClick = true;
        header.WatchVideoAdsClicked();
        Assert.False(GameConstants.PinUpButtonClick);
        Assert.Contains("Ad asked for: OnRewarded", logged);

        // Without the ad manager, more games leaves the state as it was.
        Object.Destroy(GameObject.FindGameObjectWithTag("UI"));
        // OnRewarded is left from the video request above, so this click changed nothing.
        header.moreGamesButtonClicked();
        Assert.Equal(AdConstants.States.OnRewarded, AdConstants.currentState);
    }

    [Fact]
    public void profileStartShowsSavedStateAndCurrentCharacter()
    {
        PlayerPrefs.SetString("playerName", "Ali");
        PlayerPrefs.SetInt("currentPlayer", 13);
        PlayerPrefs.SetInt("Player13", 1);
        openMenu();
        Assert.Equal("Ali", profile.nameLabel.text);
        // The first character is free, so its lock goes too.
        Assert.Equal(new[] { false, true, false, true }, System.Array.ConvertAll(profile.locks, l => GameObject.Find(l.name) != null));
        // With 13 saved as current and unlocked, its model, named 3(Clone), is placed under
        // PlayerPosition playing Idle.
        Assert.Equal("3(Clone)", profile.Player.name);
        Assert.Same(GameObject.Find("PlayerPosition").transform, profile.Player.transform.parent);
        Assert.Equal("Idle", profile.Player.GetComponent<Animator>().playing);
        Assert.Equal(1250f, profile.Player.transform.localScale.x);
        Assert.Equal("g1(Clone)", profile.ground.mainTexture.name);
    }

    [Fact]
    public void pickingAndBuyingACharacter()
    {
        PlayerPrefs.SetInt("coins", 100);
        openMenu();
        // Item 2 is locked and costs 300, so buy shows instead of OK, and its model replaces the
        // default one.
        profile.ItemButtonClicked(GameObject.Find("2"));
        Assert.True(profile.buyButton.activeSelf);
        Assert.False(profile.okButton.activeSelf);
        Assert.Equal("300", profile.itemCost.text);
        Assert.Null(GameObject.Find("1(Clone)"));
        Assert.NotNull(GameObject.Find("2(Clone)"));

        // With 100 coins against a cost of 300 nothing is bought, and the status text clears
        // within half a second.
        profile.unlockItem();
        Assert.Equal("not enough Coins", profile.status.text);
        Assert.False(GameConstants.isItemUnlocked("Player12"));
        Engine.Run(0.5f);
        Assert.Equal("", profile.status.text);

        // updateCoins sets the total to 400; buying at 300 leaves 100, shown in the header,
        // unlocks Player12, removes Lock12 and shows OK.
        GameConstants.updateCoins(400);
        profile.unlockItem();
        Assert.Equal("bought successfully", profile.status.text);
        Assert.True(GameConstants.isItemUnlocked("Player12"));
        Assert.Null(GameObject.Find("Lock12"));
        Assert.True(profile.okButton.activeSelf);
        Assert.Equal("100", header.coinsLabel.text);

        profile.ItemButtonClicked(GameObject.Find("1"));
        Assert.True(profile.okButton.activeSelf);
        Assert.False(profile.buyButton.activeSelf);
    }

    [Fact]
    public void okSavesNameAndCharacterThenReturnsToMainMenu()
    {
        openMenu();
        profile.ItemButtonClicked(GameObject.Find("2"));
        profile.nameLabel.text = "Ali";
        // OK saves the name and the picked character, item 2 giving 12, and updates the header at
        // once.
        profile.okBtnClicked();
        Assert.Equal("Ali", GameConstants.getPlayerName());
        Assert.Equal(12, GameConstants.getCurrentPlayer());
        Assert.Equal("Ali", header.playerName.text);
        // The switch to the main menu comes between 0.96 seconds and two frames later.
        Engine.Run(0.96f);
        Assert.NotNull(GameObject.Find("PlayerProfileMenu"));
        Engine.Run(Engine.step * 2);
        Assert.NotNull(GameObject.Find("MainMenu(Clone)"));
        Assert.Null(GameObject.Find("PlayerProfileMenu"));
    }

    [Fact]
    public void okKeepsTheSavedNameWhenTheNameIsEmpty()
    {
        PlayerPrefs.SetString("playerName", "Ali");
        openMenu();
        // An empty name keeps the saved one, and with no pick the current player stays the default
        // 11.
        profile.nameLabel.text = "";
        profile.okBtnClicked();
        Assert.Equal("Ali", GameConstants.getPlayerName());
        Assert.Equal(11, GameConstants.getCurrentPlayer());
    }

    [Fact]
    public void backOpensMainMenuAndClosesProfile()
    {
        openMenu();
        profile.backButtonClicked();
        Assert.NotNull(GameObject.Find("MainMenu(Clone)"));
        Assert.Null(GameObject.Find("PlayerProfileMenu"));
    }

    [Fact]
    public void unlockingThroughAdButNotThroughTheUnpaidStore()
    {
        openMenu();
        profile.ItemButtonClicked(GameObject.Find("3"));
        // Without payment, unlocking all logs not paid and unlocks nothing.
        profile.UnlockAllCharacters();
        Assert.False(GameConstants.isItemUnlocked("Player13"));
        Assert.Contains("not paid", logged);

        // The ad unlock frees only the picked character: Lock13 goes while Lock12 stays.
        profile.unlockItemThroughAdd();
        Assert.True(GameConstants.isItemUnlocked("Player13"));
        Assert.Null(GameObject.Find("Lock13"));
        Assert.NotNull(GameObject.Find("Lock12"));
        Assert.True(profile.okButton.activeSelf);

        profile.WatchAddAlertDialog();
        Assert.NotNull(GameObject.Find("UnlockCharacterDialog(Clone)"));
    }

    [Fact]
    public void menuPlayerHidesInFightAndVersusMenus()
    {
        UFEBridgeScript.state = UFEBridgeScript.MenuState.NONE;
        openMenu();
        // The player is hidden in the fight and versus states and shown again in NONE, each
        // checked after a frame.
        foreach (var (state, shown) in new[] { (UFEBridgeScript.MenuState.FIGHT_MENU, false), (UFEBridgeScript.MenuState.VERSUS_MENU, false), (UFEBridgeScript.MenuState.NONE, true) })
        {
            UFEBridgeScript.state = state;
            Engine.Run(Engine.step);
            Assert.Equal(shown, find<MenuPlayerController>("MenuPlayer").player.activeSelf);
        }
    }

    [Fact]
    public void adCameraTurnsAroundItsTargetWhenTheInputChanges()
    {
        openMenu();
        var camera = find<AdCamera>("AdCamera").transform;
        var pad = find<SimpleTouchPad>("TouchPad");
        var forward = camera.rotation * new Vector3(0, 0, 1);
        Assert.Equal(1f, forward.z, 4);

        // After a 40-unit upward drag and 0.1 seconds the camera sits 10 from the origin, turned 5
        // degrees, so x is -10 sin 5°, about -0.87.
        pad.OnPointerDown(new PointerEventData { position = new Vector2(10, 10) });
        pad.OnDrag(new PointerEventData { position = new Vector2(10, 50) });
        Engine.Run(0.1f);
        Assert.Equal(10f, camera.position.magnitude, 4);
        Assert.Equal(-10f * System.MathF.Sin(5 * System.MathF.PI / 180), camera.position.x, 4);
        forward = camera.rotation * new Vector3(0, 0, 1);
        // Forward x equals minus position x over 10, about 0.087, so the camera keeps facing the
        // origin.
        Assert.Equal(-camera.position.x / 10, forward.x, 4);

        // Letting go turns it no further.
        pad.OnPointerUp(new PointerEventData());
        Engine.Run(0.1f);
        Assert.Equal(-10f * System.MathF.Sin(5 * System.MathF.PI / 180), camera.position.x, 4);
    }
}
