// Stand-in for the touch controls (TouchController and CFInput): zones and sticks that keep
// whether they and their GUI are on, and a device whose held buttons the player sets.
using System.Collections.Generic;
using UnityEngine;

// Off until a script turns it on.
public class TouchControl
{
    public bool enabled;
    public bool guiEnabled;

    public void Enable(bool skipAnim = false)
    {
        enabled = true;
    }

    public void Disable()
    {
        enabled = false;
    }

    public void EnableGUI()
    {
        guiEnabled = true;
    }

    public void DisableGUI()
    {
        guiEnabled = false;
    }
}

public class TouchController : MonoBehaviour
{
    public TouchControl[] touchZones;
    public TouchControl[] sticks;
}

public static class CFInput
{
    static readonly HashSet<string> held = new HashSet<string>();

    public static bool GetButton(string buttonName)
    {
        return held.Contains(buttonName);
    }

    /// <summary>The player presses or lets go of a button.</summary>
    public static void hold(string buttonName, bool down)
    {
        if (down) held.Add(buttonName); else held.Remove(buttonName);
    }
}
