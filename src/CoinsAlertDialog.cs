/*
 * Shows how many coins are needed and lets the player either ask for a rewarded video or close;
 * both choices destroy the whole dialog hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsAlertDialog : MonoBehaviour {
    /// <summary>
    /// Because this is static, it must be set before the dialog is created, since Start copies it
    /// into the label only once.
    /// </summary>
    public static int requiredCoins;
    public Text requiredCoinsLabel;
	// Use this for initialization
	void Start () {
        requiredCoinsLabel.text = "" + requiredCoins;

    }
	
	// Update is called once per frame
	void Update () {
	
	}
    public void WatchVideoAdsClicked()
    {
        GameObject UImanager = GameObject.FindGameObjectWithTag("UI");
        if (UImanager != null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
        }
        Destroy(transform.root.gameObject);
    }
    public void exitButton()
    {
        Destroy(transform.root.gameObject);
    }

   



}
