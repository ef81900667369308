/*
 * Keeps one shared audio component reachable through a static Instance and plays music and named
 * effects from inspector-assigned sources, gated by the GameData enable flags. Effects are found
 * by AudioSource object name, taking the first idle match, so several same-named sources let one
 * effect overlap itself.
 */
using UnityEngine;

public class AudioMgr : MonoBehaviour
{
    private static AudioMgr m_instance;
    public static AudioMgr Instance
    {
        get
        {
            return m_instance;
        }
    }

    public AudioSource[] m_audioSources;

    public AudioSource m_buttonClickSfx;

    public AudioSource[] m_bgm;

    // Use this for initialization
    void Awake()
    {
        // A later copy destroys its own object, so Instance stays the first one created.
        if (m_instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        m_instance = this;
    }

    public void PlayBgm()
    {
        if (!GameData.BgmEnabled)
            return;
        foreach (AudioSource audio in m_bgm)
            audio.Play();
    }

    public void PauseBgm()
    {
        foreach (AudioSource audio in m_bgm)
            audio.Pause();
    }

    public AudioSource GetSfx ( string name )
    {
        foreach ( AudioSource audio in m_audioSources )
        if ( audio.name == name && audio.isPlaying == false )
        {
                return audio;
        }
        return null;
    }

    public void PlaySfx ( string name )
    {
        if (!GameData.SfxEnabled)
            return;

        AudioSource audio = GetSfx ( name );
        if ( audio == null )
            return;
        audio.Play ();
    }

    public void PlayButtonClickSfx()
    {
        if (!GameData.SfxEnabled)
            return;
        m_buttonClickSfx.Play();
    }
}
