/*
 * Checks the coins alert, the knockout final dialog, the saved knockout match number and the stats
 * reset. Each dialog is built through Scenes and run with Engine.Run, then its button handlers are
 * called directly. The checks read labels, static game state, the captured console log and whether
 * the dialog's object can still be found by name. Static values that a dialog reads, such as
 * CoinsAlertDialog.requiredCoins or GameConstants.isSuddenMatchWinner, are set before the dialog
 * is created.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DialogTests : SceneTest
{
    [Fact]
    public void coinsAlertShowsRequiredCoinsAndAsksForRewardedAd()
    {
        // The menu scene is loaded first only here; coinsAlertClosesWithoutAdManager leaves it out
        // to take the path with no ad manager.
        Scenes.menu();
        CoinsAlertDialog.requiredCoins = 300;
        // Starting from OnMoreGames makes the later OnRewarded check prove that the click changed
        // the state.
        AdConstants.currentState = AdConstants.States.OnMoreGames;
        var dialog = Scenes.coinsAlertDialog();
        Engine.Run(Engine.step);
        Assert.Equal("300", dialog.requiredCoinsLabel.text);

        dialog.WatchVideoAdsClicked();
        Assert.Equal(AdConstants.States.OnRewarded, AdConstants.currentState);
        Assert.Contains("Ad asked for: OnRewarded", logged);
        Assert.Null(GameObject.Find("CoinsAlertDialog"));
    }

    [Fact]
    public void coinsAlertClosesWithoutAdManager()
    {
        var dialog = Scenes.coinsAlertDialog();
        Engine.Run(Engine.step);
        dialog.WatchVideoAdsClicked();
        Assert.Null(GameObject.Find("CoinsAlertDialog"));
        // No ad request is logged, yet the dialog still closes.
        Assert.DoesNotContain("Ad asked for", logged);

        // A second dialog is built for the exit button, since the first one is already gone.
        Scenes.coinsAlertDialog().exitButton();
        Assert.Null(GameObject.Find("CoinsAlertDialog"));
    }

    [Fact]
    public void knockoutWinAddsThePrizeAndLossAddsNothing()
    {
        koFinalDialogueListener.descriptionText = "waiting";
        // updateCoins sets the total rather than adding to it, so each pass starts at 100: the win
        // ends at 600 and the loss at 100, and the win's 500 does not carry over into the loss.
        foreach (var (winner, text, prize) in new[] { (1, "congratulations!!! you win the knockout tournament", 500), (0, "you are knocked out !!!", 0) })
        {
            GameConstants.updateCoins(100);
            GameConstants.isSuddenMatchWinner = winner;
            var dialog = Scenes.knockoutDialog();
            Assert.Equal("waiting", dialog.descriptionLabel.text);
            Engine.Run(Engine.step);
            Assert.Equal(text, dialog.descriptionLabel.text);
            Assert.Equal("" + prize, dialog.coinLabel.text);
            Assert.Equal(100 + prize, GameConstants.getCoins());
        }
    }

    [Fact]
    public void knockoutCloseAndOkEndTheTournament()
    {
        foreach (bool close in new[] { true, false })
        {
            // The first pass changes both values, so each pass resets them before the dialog is
            // built.
            SceneManager.requested = null;
            MenuManager.state = MenuManager.MenuState.MAIN_MENU;
            UFEGameConstants.setKnockoutMatchNumber(3);
            var dialog = Scenes.knockoutDialog();
            if (close) dialog.closeButtonClicked(); else dialog.okButtonClicked();
            Assert.Equal(0, UFEGameConstants.getKnockoutMatchNumber());
            Assert.Equal(MenuManager.MenuState.SUDDEN_DEATH_MENU, MenuManager.state);
            Assert.Equal(close ? "MainMenu" : null, SceneManager.requested);
            Assert.Null(GameObject.Find("KnockoutFinalDialog"));
        }
    }

    [Fact]
    public void knockoutMatchNumberIsSavedAndZeroWhenNoneIs()
    {
        Assert.Equal(0, UFEGameConstants.getKnockoutMatchNumber());
        UFEGameConstants.setKnockoutMatchNumber(4);
        Assert.Equal(4, UFEGameConstants.getKnockoutMatchNumber());
    }

    [Fact]
    public void resetStatsDataZeroesAllCounters()
    {
        GameStatsScript.ownTeamGoals = GameStatsScript.otherTeamGoals = GameStatsScript.ownTeamAttacks = GameStatsScript.otherTeamAttacks = 1;
        GameStatsScript.ownTeamCorner = GameStatsScript.otherTeamCorner = GameStatsScript.ownTeamPasses = GameStatsScript.otherTeamPasses = 1;
        GameStatsScript.resetStatsData();
        Assert.All(new[] { GameStatsScript.ownTeamGoals, GameStatsScript.otherTeamGoals, GameStatsScript.ownTeamAttacks, GameStatsScript.otherTeamAttacks,
            GameStatsScript.ownTeamCorner, GameStatsScript.otherTeamCorner, GameStatsScript.ownTeamPasses, GameStatsScript.otherTeamPasses }, n => Assert.Equal(0, n));
    }
}
