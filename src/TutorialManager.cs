/*
 * Runs a scripted fight tutorial on the first map level in map mode, and otherwise restores the
 * touch controls and switches itself off. Start picks between the two coroutines. INIT pauses the
 * timer, takes player 2 off CPU control, hides most touch zones and the stick, then asks the
 * player to move the stick. Update drives the steps: moving the stick starts Button1, and each
 * stun of the opponent starts the coroutine chosen by CurrentButtonName, which enables the next
 * touch zone and writes the next name. Button6 ends the chain by restoring zones 0 to 3, turning
 * the CPU back on, resuming the timer and deactivating the object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TutorialManager : MonoBehaviour
{
    /// <summary>
    /// Found by name in INIT. It stays null on the non-tutorial path, which keeps Update's stun
    /// check from ever firing.
    /// </summary>
    public GameObject Opponent;
    public bool Freez = false;
    /// <summary>
    /// Button6 sets this and never clears it, so Update starts no further step after the combo.
    /// </summary>
    public bool HitConferm = false;
    /// <summary>
    /// Set only by INIT, so the stick check in Update can start Button1 only during the tutorial.
    /// </summary>
    public bool MoveCheck = false;
    /// <summary>
    /// Object tagged GameController that holds the TouchController; both startup coroutines look it
    /// up again before using it.
    /// </summary>
    public GameObject CFinputButtons;
    public string CurrentJoyStickName = "Forward";
    /// <summary>
    /// Step key read by Update. It is null until the stick is first moved, and null matches no
    /// branch. The names run P1Button3, P1Button4, P1Button1, P1Button6, then combo.
    /// </summary>
    public string CurrentButtonName;
    public Animator TextAnim;
    /// <summary>
    /// Taken from player 2's life bar in INIT; each step raises its PointsAnim bool during the
    /// praise pause.
    /// </summary>
    public  Animator PointsAnim;
    /// <summary>
    /// Taken from player 1's gauge meter in INIT; only Button6 toggles its ColorChangeGauge bool.
    /// </summary>
    public Animator GaugeImage;
    public GameObject StaminaMsgBg;
    void Start()
    {
        // Only the first map level in map mode gets the tutorial; every other match goes through
        // ActiveFalse.
        if (GameConstants.MapLevelNo == 1 && UFE.gameMode == GameMode.MapMode)
        {
            StartCoroutine("INIT");
        }
        else
        {
            StartCoroutine("ActiveFalse");
        }
    }
    /// <summary>
    /// Waits half a second, then finds the controller, enables touch zones 0 to 3 and stick 0 with
    /// their GUI, and deactivates this object.
    /// </summary>
    public IEnumerator ActiveFalse()
    {
        StaminaMsgBg.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        CFinputButtons = GameObject.FindGameObjectWithTag("GameController");
        for (int i = 0; i < 4; i++)
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[i].Enable();
            CFinputButtons.GetComponent<TouchController>().touchZones[i].EnableGUI();
        }
        CFinputButtons.GetComponent<TouchController>().sticks[0].Enable();
        CFinputButtons.GetComponent<TouchController>().sticks[0].EnableGUI();
        this.gameObject.SetActive(false);
        StaminaMsgBg.SetActive(false);
    }
    public IEnumerator INIT()
    {
        // A zero-second wait moves the setup to a frame after Start.
        yield return new WaitForSeconds(0f);
        Opponent = GameObject.Find("Player2");
        CFinputButtons = GameObject.FindGameObjectWithTag("GameController");
        // Pauses the round timer. It is called again after the two-second wait below and resumed
        // only at the end of Button6.
        UFE.PauseTimer();
        PointsAnim = DefaultBattleGUI.Share.player2GUI.lifeBar.GetComponent<Animator>();
        GaugeImage = DefaultBattleGUI.Share.player1GUI.gaugeMeter.GetComponent<Animator>();
        MoveCheck = true;
        // Player 2 stops being CPU-controlled for the tutorial; Button6 turns it back on.
        UFE.SetCPU(2, false);
        // Hides touch zones 0 to 3, zone 11 and the stick; each is enabled again when its step
        // comes.
        for (int i = 0; i < 4; i++)
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[i].Disable();
            CFinputButtons.GetComponent<TouchController>().touchZones[i].DisableGUI();
        }
        CFinputButtons.GetComponent<TouchController>().touchZones[11].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[11].DisableGUI();
        CFinputButtons.GetComponent<TouchController>().sticks[0].Disable();
        CFinputButtons.GetComponent<TouchController>().sticks[0].DisableGUI();
        yield return new WaitForSeconds(2f);
        UFE.PauseTimer();
        yield return new WaitForSeconds(1f);
        DefaultBattleGUI.Share.TutorialMsg.text = "Now We Start your Basic Training ";
        yield return new WaitForSeconds(3f);
        // Zone 11 and the stick come back together with the first instruction.
        CFinputButtons.GetComponent<TouchController>().touchZones[11].Enable();
        CFinputButtons.GetComponent<TouchController>().touchZones[11].EnableGUI();
        DefaultBattleGUI.Share.TutorialMsg.text = "Move The JoyStick ";
        DefaultBattleGUI.Share.JoyStickArrow.gameObject.SetActive(true);
        CFinputButtons.GetComponent<TouchController>().sticks[0].Enable();
        CFinputButtons.GetComponent<TouchController>().sticks[0].EnableGUI();
    }
    void OpponentStart()
    {
        UFE.SetCPU(2, true);
    }
    /// <summary>
    /// Each step waits for the opponent to be stunned, then runs the coroutine that matches
    /// CurrentButtonName. That coroutine sets HitConferm as it starts and clears it once the next
    /// step is asked for, so a stun of several frames starts it once.
    /// </summary>
    void Update()
    {
        if (Opponent != null && !HitConferm && Opponent.transform.GetComponent<ControlsScript>().currentSubState == SubStates.Stunned)
        {
            if (CurrentButtonName == "P1Button3")
            {
                DefaultBattleGUI.Share.ButtonsArrow.gameObject.SetActive(false);
                DefaultBattleGUI.Share.TutorialMsg.text = " ";
                StartCoroutine("Button2");
            }
            else if (CurrentButtonName == "P1Button4")
            {
                DefaultBattleGUI.Share.TutorialMsg.text = " ";
                DefaultBattleGUI.Share.ButtonsArrow.gameObject.SetActive(false);
                StartCoroutine("Button3");
            }
            else if (CurrentButtonName == "P1Button1")
            {
                DefaultBattleGUI.Share.ButtonsArrow.gameObject.SetActive(false);
                DefaultBattleGUI.Share.TutorialMsg.text = " ";
                StartCoroutine("Button4");
            }
            else if (CurrentButtonName == "P1Button6")
            {
                DefaultBattleGUI.Share.ButtonsArrow.gameObject.SetActive(false);
                DefaultBattleGUI.Share.TutorialMsg.text = " ";
                StartCoroutine("Button5");
            }
            else if (CurrentButtonName == "combo")
            {
                DefaultBattleGUI.Share.ButtonsArrow.gameObject.SetActive(false);
                DefaultBattleGUI.Share.TutorialMsg.text = " ";
                StartCoroutine("Button6");
            }
        }
        // Button1 clears MoveCheck as it starts, so holding the stick starts it once.
        if (CFInput.GetButton("P1KeyboardHorizontal") && MoveCheck)
        {
            // The next step name is written before Button1 starts. Button1 only enables zone 0,
            // and the first stun after that runs Button2.
            CurrentButtonName = "P1Button3";
            StartCoroutine("Button1");
            CurrentJoyStickName = " ";
        }
    }
    /// <summary>
    /// Enables touch zone 0 two seconds after the stick moves; the stun check in Update then
    /// matches P1Button3.
    /// </summary>
    public IEnumerator Button1()
    {
        DefaultBattleGUI.Share.JoyStickArrow.gameObject.SetActive(false);
        DefaultBattleGUI.Share.TutorialMsg.text = "Great....";
        MoveCheck = false;
        yield return new WaitForSeconds(2f);
       
        DefaultBattleGUI.Share.TutorialMsg.text = "Now Press Button and Punch the Opponent ";
        DefaultBattleGUI.Share.ButtonsArrow.gameObject.SetActive(true);
        CFinputButtons.GetComponent<TouchController>().touchZones[0].Enable();
        CFinputButtons.GetComponent<TouchController>().touchZones[0].EnableGUI();
    }


    /// <summary>
    /// Button2 to Button5 share one pattern. Each disables the zone just used, then shows the
    /// points arrow and animation for four seconds. It then enables the next zone, clears
    /// HitConferm and sets the next step name. The zones go 0, 1, 2, 3, then 7.
    /// </summary>
    public IEnumerator Button2()
    {
        HitConferm = true;
        DefaultBattleGUI.Share.TutorialMsg.text = "Great.....You Damage the Opponent";
        PointsAnim.SetBool("PointsAnim",true);
        CFinputButtons.GetComponent<TouchController>().touchZones[0].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[0].DisableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(true);
         yield return new WaitForSeconds(4f);
        PointsAnim.SetBool("PointsAnim",false);

        CFinputButtons.GetComponent<TouchController>().touchZones[1].Enable();
        CFinputButtons.GetComponent<TouchController>().touchZones[1].EnableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(false);
        // HitConferm is cleared and the new name is set in the same frame, so Update sees both
        // together on its next run.
        HitConferm = false;
        DefaultBattleGUI.Share.TutorialMsg.text = "Now Press Button and Kick the Opponent ";
        DefaultBattleGUI.Share.ButtonsArrow.gameObject.SetActive(true);
        CurrentButtonName = "P1Button4";
    }
    public IEnumerator Button3()
    {
        HitConferm = true;
        DefaultBattleGUI.Share.TutorialMsg.text = "Great.......You Damage the Opponent";
        PointsAnim.SetBool("PointsAnim", true);
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(true);
        CFinputButtons.GetComponent<TouchController>().touchZones[1].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[1].DisableGUI();
        yield return new WaitForSeconds(4f);

        PointsAnim.SetBool("PointsAnim",false);

        CFinputButtons.GetComponent<TouchController>().touchZones[2].Enable();
        CFinputButtons.GetComponent<TouchController>().touchZones[2].EnableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(false);
        HitConferm = false;
        DefaultBattleGUI.Share.TutorialMsg.text = "Now Press Button and Punch the Opponent";
        DefaultBattleGUI.Share.ButtonsArrow.gameObject.SetActive(true);
        CurrentButtonName = "P1Button1";
    }
    public IEnumerator Button4()
    {
        HitConferm = true;
        DefaultBattleGUI.Share.TutorialMsg.text = "Great.....You Damage the Opponent";
        PointsAnim.SetBool("PointsAnim", true);
        CFinputButtons.GetComponent<TouchController>().touchZones[2].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[2].DisableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        PointsAnim.SetBool("PointsAnim", false);

        CFinputButtons.GetComponent<TouchController>().touchZones[3].Enable();
        CFinputButtons.GetComponent<TouchController>().touchZones[3].EnableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(false);
        HitConferm = false;
        DefaultBattleGUI.Share.ButtonsArrow.gameObject.SetActive(true);
        DefaultBattleGUI.Share.TutorialMsg.text = "Now Press Button and Kick the Opponent";
        CurrentButtonName = "P1Button6";
    }
    public IEnumerator Button5()
    {
        HitConferm = true;
        DefaultBattleGUI.Share.TutorialMsg.text = "Great.....You Damage the Opponent";
        PointsAnim.SetBool("PointsAnim", true);
        CFinputButtons.GetComponent<TouchController>().touchZones[3].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[3].DisableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        PointsAnim.SetBool("PointsAnim", false);

        // Zone 7 serves the combo step; Enable is called with true here, unlike for the other
        // zones.
        CFinputButtons.GetComponent<TouchController>().touchZones[7].Enable(true);
        CFinputButtons.GetComponent<TouchController>().touchZones[7].EnableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(false);
        HitConferm = false;
        // Fills player 1's gauge to its maximum so the combo step starts with full stamina.
        UFE.config.player1Character.currentGaugePoints = UFE.config.player1Character.maxGaugePoints;
        DefaultBattleGUI.Share.ButtonsArrow.gameObject.SetActive(true);
        DefaultBattleGUI.Share.TutorialMsg.text = "Now Press Button and Implement Combo";
        CurrentButtonName = "combo";
    }
    /// <summary>
    /// Final step. It sets HitConferm and never clears it, then plays a timed run of messages: 3 +
    /// 4 + 4 + 4 + 2 + 1 = 18 seconds before the match is handed back.
    /// </summary>
    public IEnumerator Button6()
    {
        HitConferm = true;
        CFinputButtons.GetComponent<TouchController>().touchZones[7].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[7].DisableGUI();
        DefaultBattleGUI.Share.TutorialMsg.text = "Great.....You Damage the Opponent";
        PointsAnim.SetBool("PointsAnim", true);
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(true);
        yield return new WaitForSeconds(3f);
        PointsAnim.SetBool("PointsAnim", false);
        GaugeImage.SetBool("ColorChangeGauge", true);
        // Halves the gauge after the combo to show stamina being spent; for example, a maximum of
        // 100 leaves 50.
        UFE.config.player1Character.currentGaugePoints = UFE.config.player1Character.maxGaugePoints / 2;
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(false);
        DefaultBattleGUI.Share.StaminaArrow.gameObject.SetActive(true);
        DefaultBattleGUI.Share.TutorialMsg.text = "Use Stamina Very Carefully ";
        yield return new WaitForSeconds(4f);

        DefaultBattleGUI.Share.TutorialMsg.text = "You Can't Attack With Combo Without Stamina ";
        yield return new WaitForSeconds(4f);
        GaugeImage.SetBool("ColorChangeGauge", false);
        DefaultBattleGUI.Share.StaminaArrow.gameObject.SetActive(false);
        DefaultBattleGUI.Share.TutorialMsg.text = "Now You Complete your Training ";
        yield return new WaitForSeconds(4f);

        DefaultBattleGUI.Share.TutorialMsg.text = "Let's Start the fight  ";
        yield return new WaitForSeconds(2f);

        DefaultBattleGUI.Share.TutorialMsg.text = "Good Luck  ";
        yield return new WaitForSeconds(1f);
        // Re-enables zones 0 to 3 for the real fight. Zone 11 stays enabled and zone 7 stays
        // disabled from the earlier steps.
        for (int i = 0; i < 4; i++)
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[i].Enable();
            CFinputButtons.GetComponent<TouchController>().touchZones[i].EnableGUI();
        }
        UFE.SetCPU(2, true);
        UFE.PlayTimer();
        DefaultBattleGUI.Share.TutorialMsg.text = " ";
        this.gameObject.SetActive(false);
        StaminaMsgBg.SetActive(false);
    }
}
