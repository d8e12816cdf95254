// Stand-in for the ad plug-in's manager: it logs which ad was asked for; no ad is shown and no reward is given.
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public void ChangeState()
    {
        Debug.Log("Ad asked for: " + AdConstants.currentState);
    }
}
