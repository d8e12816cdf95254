/*
 * Shows the knockout tournament result. On a win, flagged by isSuddenMatchWinner == 1, Start shows
 * and credits the tournament prize coins; otherwise it shows zero. Both buttons save the
 * tournament state and set the menu state to the sudden-death menu before destroying the dialog,
 * and only the close button also reloads the main menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class koFinalDialogueListener : MonoBehaviour {
    public Text descriptionLabel;
    public Text coinLabel;
    public GameObject closeButton;
    public GameObject alertBoxBody;
    public static string descriptionText;
    public static bool enableCloseButton;

    public delegate void OnClickEvent();
    public static event OnClickEvent AlertDialogConfirmButtonClicked;
    public static event OnClickEvent AlertDialogCancelButtonClicked;
  

    void Start()
    {
        if (GameConstants.isSuddenMatchWinner == 1)
        {
            descriptionLabel.text = "congratulations!!! you win the knockout tournament";     
          
            coinLabel.text = ""+GameConstants.coinsToWinSuddenDeathTournament;
            // Coins are credited each time Start runs, which is once per dialog instance.
            GameConstants.updateCoins(GameConstants.getCoins()+ GameConstants.coinsToWinSuddenDeathTournament);

        }
        else
        {
            descriptionLabel.text = "you are knocked out !!!";
            coinLabel.text = "0";
        }

    }
    void Awake()
    {
        // Awake runs before Start, so this static text and the pop-in tween come first, and Start
        // then overwrites the description.
        descriptionLabel.text = descriptionText;
        iTween.ScaleFrom(alertBoxBody, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true));
    }
    public void closeButtonClicked()
    {
        Debug.Log("cancel button click");
        GameConstants.saveSuddenDeathTournament();
        MenuManager.state = MenuManager.MenuState.SUDDEN_DEATH_MENU;
        ControllerScript.LoadMainMenuScene();
        Destroy(transform.root.gameObject);
    }

    public void okButtonClicked()
    {
        Debug.Log("ok button taped on alertbox");
        GameConstants.saveSuddenDeathTournament();
        MenuManager.state = MenuManager.MenuState.SUDDEN_DEATH_MENU;

        Destroy(transform.root.gameObject);
    }

    public void destory()
    {
        Destroy(transform.root.gameObject);
    }


}
