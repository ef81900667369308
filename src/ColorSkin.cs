using UnityEngine;

/// <summary>
/// A design's coloured pieces: red ones for Player2, blue ones for Player1.
/// </summary>
[System.Serializable]
public class ColorSkin
{
    public string m_name;

    public GameObject[] m_redGameObjects;

    public GameObject[] m_blueGameObjects;
}
