/*
 * Each frame it hides the menu player model while UFEBridgeScript is on the fight or versus menu,
 * and shows it otherwise.
 */
using UnityEngine;

public class MenuPlayerController : MonoBehaviour
{
    public GameObject player;
    void Start()
    {
   
    }
    void Update()
    {
        if (UFEBridgeScript.state == UFEBridgeScript.MenuState.FIGHT_MENU || UFEBridgeScript.state == UFEBridgeScript.MenuState.VERSUS_MENU)
        {
             player.SetActive(false);
        }
        else
        {
            player.SetActive(true);
        }
    }
}
