using UnityEngine;

public class AdConstants : MonoBehaviour
{
    public enum States
    {
        OnRewarded,
        OnMoreGames,
    }

    /// <summary>
    /// The ad that AdManager.ChangeState acts on.
    /// </summary>
    public static States currentState;
}
