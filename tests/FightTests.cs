/*
 * Drives the fight scene's tutorial through time with Engine.Run. Input comes through
 * CFInput.hold, and a landed blow is imitated by holding Player2 in the Stunned sub-state. Each
 * check reads the tutorial message and which of the switched touch zones are on. It also checks
 * where the spawner puts the opponent and that DestroySelf removes its object.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests : SceneTest
{
    /// <summary>
    /// Looked up again on each use, so after Engine.Clear in a loop it finds the new scene's
    /// controls.
    /// </summary>
    static TouchController controls => find<TouchController>("TouchControls");
    static string message => DefaultBattleGUI.Share.TutorialMsg.text;

    // Of the zones that the tutorial switches, those that are on with their GUI.
    static int[] zonesOn => new[] { 0, 1, 2, 3, 7, 11 }.Where(i => controls.touchZones[i].enabled && controls.touchZones[i].guiEnabled).ToArray();

    /// <summary>
    /// Sets Stunned for the given time, one frame by default, then Resting, so the next call counts
    /// as a new blow.
    /// </summary>
    static void stunOpponent(float seconds = Engine.step)
    {
        var opponent = find<ControlsScript>("Player2");
        opponent.currentSubState = SubStates.Stunned;
        Engine.Run(seconds);
        opponent.currentSubState = SubStates.Resting;
    }

    // Plays frames until the tutorial shows the prompt, for ten seconds at most.
    static void runUntil(string prompt)
    {
        // If the prompt never comes, the loop just ends and the assertions after it fail.
        for (int frame = 0; frame < 500 && message != prompt; frame++) Engine.Run(Engine.step);
    }

    [Fact]
    public void tutorialWalksThroughEachStep()
    {
        // CPU control for player 2 is on before the scene loads; the tutorial turns it off while
        // it runs and back on at its end.
        UFE.SetCPU(2, true);
        Scenes.fight();
        Engine.Run(1);
        Assert.True(UFE.timerPaused);
        Assert.False(UFE.cpu[2]);
        Assert.Empty(zonesOn);
        Engine.Run(6);
        Assert.Equal("Move The JoyStick ", message);
        Assert.Equal(new[] { 11 }, zonesOn);
        Assert.True(controls.sticks[0].enabled);

        CFInput.hold("P1KeyboardHorizontal", true);
        Engine.Run(Engine.step);
        CFInput.hold("P1KeyboardHorizontal", false);
        Engine.Run(2);
        Assert.Equal("Now Press Button and Punch the Opponent ", message);
        Assert.Equal(new[] { 0, 11 }, zonesOn);

        // Each landed blow opens the zone for the next one: kick, punch, kick, then the combo.
        foreach (var (zone, expected) in new[] { (1, "Now Press Button and Kick the Opponent "), (2, "Now Press Button and Punch the Opponent"), (3, "Now Press Button and Kick the Opponent"), (7, "Now Press Button and Implement Combo") })
        {
            stunOpponent();
            // Right after each blow the message starts with praise and only zone 11 stays on; four
            // seconds later the next prompt opens its zone. Prompts must match exactly, trailing
            // spaces included.
            Assert.Equal("Great", message.Substring(0, 5));
            Assert.Equal(new[] { 11 }, zonesOn);
            Engine.Run(4);
            Assert.Equal(expected, message);
            Assert.Equal(new[] { zone, 11 }, zonesOn);
        }
        Assert.Equal(100, UFE.config.player1Character.currentGaugePoints);

        // The combo blow spends half of the full gauge: 100 falls to 50.
        stunOpponent();
        Engine.Run(3);
        Assert.Equal(50, UFE.config.player1Character.currentGaugePoints);
        Assert.Equal("Use Stamina Very Carefully ", message);
        // Fifteen seconds later the tutorial is over, with zones 0 to 3 and 11 on but not the
        // combo zone 7.
        Engine.Run(15);
        Assert.Equal(new[] { 0, 1, 2, 3, 11 }, zonesOn);
        Assert.True(UFE.cpu[2]);
        Assert.False(UFE.timerPaused);
        Assert.Null(GameObject.Find("Tutorial"));
        Assert.False(GameObject.Find("BattleGUI").transform.Find("StaminaMsgBg").gameObject.activeSelf);
    }

    [Fact]
    public void tutorialStartsEachStepOnceWhileTheInputLasts()
    {
        Scenes.fight();
        Engine.Run(7);
        // Unlike the one-frame input above, this input is held across many frames.
        CFInput.hold("P1KeyboardHorizontal", true);
        Engine.Run(0.5f);
        CFInput.hold("P1KeyboardHorizontal", false);
        // Blows that land as soon as they are asked for: no late copy of the step before turns
        // their zone on again.
        runUntil("Now Press Button and Punch the Opponent ");
        stunOpponent(0.1f);
        Assert.Equal(new[] { 11 }, zonesOn);
        runUntil("Now Press Button and Kick the Opponent ");
        stunOpponent();
        Assert.Equal(new[] { 11 }, zonesOn);
    }

    [Fact]
    public void tutorialOutsideMapLevelOneGivesTheControlsBack()
    {
        foreach (var (level, mode) in new[] { (2, GameMode.MapMode), (1, GameMode.VersusMode) })
        {
            // Each pass needs an empty scene, since SceneTest clears only once per test.
            Engine.Clear();
            Scenes.fight();
            GameConstants.MapLevelNo = level;
            UFE.gameMode = mode;
            Engine.Run(0.4f);
            Assert.NotNull(GameObject.Find("Tutorial"));
            // Neither map level 2 nor versus mode is map level one, so by 0.6 seconds the tutorial
            // has removed itself and handed back zones 0 to 3 and the stick.
            Engine.Run(0.2f);
            Assert.Equal(new[] { 0, 1, 2, 3 }, zonesOn);
            Assert.True(controls.sticks[0].enabled);
            Assert.Null(GameObject.Find("Tutorial"));
        }
    }

    [Fact]
    public void spawnerPlacesTheOpponentPlayingIdle()
    {
        ControllerScript.team2 = 2;
        Scenes.fight();
        var hips = GameObject.Find("Opponent").transform.Find("mixamorig:Hips");
        Assert.Equal(0.8372937f, hips.localScale.y);
        Assert.Equal(1.142179f, hips.localPosition.y);
        Assert.Equal("Idle", hips.GetComponent<Animator>().playing);
        Assert.DoesNotContain("Error", logged);
    }

    [Fact]
    public void destroySelfIsGoneAfterItsFirstFrame()
    {
        new GameObject("Effect").AddComponent<DestroySelf>();
        Assert.NotNull(GameObject.Find("Effect"));
        Engine.Run(Engine.step);
        Assert.Null(GameObject.Find("Effect"));
    }
}
