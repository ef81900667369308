using UnityEngine;

/// <summary>
/// One character's look and voice: the objects that show it, its damage overlays (at two thirds,
/// one third and zero health) and its voice clips.
/// </summary>
[System.Serializable]
public class CharacterSkin
{
    public string m_name;

    public GameObject[] m_gameObjects;

    public GameObject[] m_damageObjects;

    public AudioClip[] m_sfxTaunts;

    public AudioClip[] m_sfxDeaths;

    public AudioClip[] m_sfxWins;
}
