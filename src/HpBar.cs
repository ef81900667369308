/*
 * Redraws one player's HP bar on demand rather than per frame: health fraction as bar x scale,
 * name, win tokens from GameRoot's score, and a warning animation chosen by health band. FlashHit
 * copies the current bar scale to the flash overlay and restarts its flash tween, so when
 * Hero.OnHit calls it before UpdateHpBar the flash keeps the pre-hit length while the bar shrinks.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Garneto;

public class HpBar : MonoBehaviour
{
    public PlayerNumber m_playerNumber;

    public Text m_heroName;

    public RectTransform m_hp;

    public RectTransform[] m_winTokens;

    public RectTransform m_hpFlash;

    public GameObject m_hpWarning;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

    public void FlashHit()
    {
        m_hpFlash.transform.localScale = m_hp.transform.localScale;
        DOTween.Restart(m_hpFlash.gameObject, "flash");
    }

    public void UpdateHpBar ()
    {
        if (GameRoot.Instance == null)
            return;

        Hero hero = GameRoot.Instance.GetHero(m_playerNumber);
        if (hero == null)
        {
            m_heroName.text = "-";
            m_hp.transform.localScale = new Vector3(0, 1, 1);
            return;
        }

        float f = hero.HpPercentage;
        // A negative fraction is clamped to 0 for the bar scale; the warning bands below read the
        // unclamped value.
        if (f < 0)
            f = 0;
        m_hp.transform.localScale = new Vector3(f, 1, 1);

        m_heroName.text = hero.m_name;

        switch (m_playerNumber)
        {
            case PlayerNumber.Player1:
                // Token i shows when the score exceeds i, so a score of 2 lights tokens 0 and 1.
                for ( int i=0; i<m_winTokens.Length; ++i )
                    m_winTokens[i].gameObject.SetActive(GameRoot.Instance.Hero1Score > i);
                break;
            case PlayerNumber.Player2:
                for ( int i=0; i<m_winTokens.Length; ++i )
                    m_winTokens[i].gameObject.SetActive(GameRoot.Instance.Hero2Score > i);
                break;
        }

        if ( hero.HpPercentage > 0.67f )
        {
            m_hpWarning.SetActive(false);
        }
        else
        if ( hero.HpPercentage > 0.33f )
        {
            m_hpWarning.SetActive(true);
            DOTween.Rewind(m_hpWarning, true);
            DOTween.Play(m_hpWarning, "warning-1");
        }
        else
        {
            m_hpWarning.SetActive(true);
            DOTween.Rewind(m_hpWarning, true);
            DOTween.Play(m_hpWarning, "warning-2");
        }
    }
}
