using UnityEngine;

public class GroundTextures : MonoBehaviour
{
    /// <summary>
    /// The background and ground texture pair, "Textures/N" and "Textures/gN".
    /// </summary>
    public static int TexturesNumber = 1;
}
