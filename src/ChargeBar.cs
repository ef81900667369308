/*
 * Every frame mirrors one hero's charge, picked by m_playerNumber from GameRoot.Instance, as the
 * horizontal scale of a bar plus a status text, and shows a DOTween-animated flash only while the
 * charge is exactly full.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ChargeBar : MonoBehaviour
{
    public PlayerNumber m_playerNumber;

    public Text m_chargeStatusText;

    public RectTransform m_charge;

    public GameObject m_chargeFlash;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        UpdateChargeBar();
    }

    public void UpdateChargeBar()
    {
        // With no game root only the flash tween is rewound, leaving bar and text as they were.
        if (Garneto.GameRoot.Instance == null)
        {
            DOTween.Rewind(m_chargeFlash, true);
            return;
        }

        Hero hero = Garneto.GameRoot.Instance.GetHero(m_playerNumber);
        if (hero == null)
        {
            m_chargeStatusText.text = "-";
            m_charge.transform.localScale = new Vector3(0, 1, 1);
            return;
        }

        // Charge runs from 0 to 1, so it maps directly to the bar's x scale; 0.5 fills half the
        // bar.
        m_charge.transform.localScale = new Vector3(hero.Charge, 1, 1);

        if (hero.Charge == 0)
        {
            DOTween.Rewind(m_chargeFlash, true);
            m_chargeFlash.SetActive(false);
            m_chargeStatusText.text = "hold to charge";
        }
        else
        if (hero.Charge == 1)
        {
            m_chargeStatusText.text = "full power!";
            m_chargeFlash.SetActive(true);
            DOTween.Play(m_chargeFlash);
        }
        else
        {
            m_chargeFlash.SetActive(false);
            m_chargeStatusText.text = "hold to charge";
        }
    }
}
