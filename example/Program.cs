// The start: plays the engine's part for the menu scene, the two dialogs and the fight scene's
// tutorial, and prints what their labels show.
using System;
using UnityEngine;

Scenes.menu();
// Runs five frames of 0.02 s, so every behaviour in the menu has had Start and its first Updates
// before the labels are read.
Engine.Run(0.1f);
var header = GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>();
Console.WriteLine("Header: " + header.coinsLabel.text + " coins, " + header.playerName.text);
Console.WriteLine("Profile: " + UserProfileData.Share.nameLabel.text);
header.addCoinsButtonClicked();
Console.WriteLine("Header after add coins: " + header.coinsLabel.text + " coins");

// This is set before the dialog is built, so it is already in place when the dialog's behaviour
// wakes and starts.
CoinsAlertDialog.requiredCoins = 300;
var coinsAlert = Scenes.coinsAlertDialog();
Engine.Run(0.1f);
Console.WriteLine("Coins alert: " + coinsAlert.requiredCoinsLabel.text + " coins required");
coinsAlert.exitButton();

GameConstants.isSuddenMatchWinner = 1;
var knockout = Scenes.knockoutDialog();
Engine.Run(0.1f);
Console.WriteLine("Knockout: " + knockout.descriptionLabel.text + ", " + knockout.coinLabel.text + " coins");
knockout.okButtonClicked();

ControllerScript.team2 = 2;
Scenes.fight();
var message = DefaultBattleGUI.Share.TutorialMsg;
var opponent = GameObject.Find("Player2").GetComponent<ControlsScript>();
string shown = null;
void play(float seconds)
{
    // Seconds become whole frames: play(7) runs 350 frames, and play(Engine.step) runs exactly
    // one.
    for (int frame = (int)Math.Round(seconds / Engine.step); frame > 0; frame--)
    {
        Engine.Run(Engine.step);
        // Prints the tutorial line only when it changes, with the engine's clock at that frame.
        if (message.text != shown) Console.WriteLine($"Tutorial at {Engine.time:F2}s: {shown = message.text}");
    }
}

play(7);
// The horizontal key is held for exactly one frame.
CFInput.hold("P1KeyboardHorizontal", true);
play(Engine.step);
CFInput.hold("P1KeyboardHorizontal", false);
play(3);
for (int hit = 0; hit < 5; hit++)
{
    // Each blow that lands stuns the opponent for a moment.
    opponent.currentSubState = SubStates.Stunned;
    play(Engine.step);
    opponent.currentSubState = SubStates.Resting;
    // After each of the first four blows it waits 5 s, and after the last one 19 s.
    play(hit < 4 ? 5 : 19);
}
Console.WriteLine("Timer paused: " + UFE.timerPaused + ", CPU plays player 2: " + UFE.cpu[2]);
