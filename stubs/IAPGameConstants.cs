// Stand-in for the in-app purchase plug-in: the store always answers unpaid, so nothing is unlocked.
using UnityEngine;

public class IAPGameConstants
{
    public static void IAP_UnlockCharacters()
    {
        Debug.Log("Store: unlock all characters was not paid for; nothing is unlocked");
    }
}
