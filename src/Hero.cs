/*
 * Drives one boxer built from head, arm, body and fist parts: Jump and Punch defer their physics
 * to the next fixed step through coroutines, while a linear tween fills Charge from 0 to 1 between
 * them. Jump restarts that charge and Punch spends it to size the fist force, with faster refills
 * and harder punches as health drops. OnHit subtracts damage, updates the matching HP bar and
 * camera tweens, shows the skin's damage overlays and calls Die at zero health, which reports to
 * the parent GameRoot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Garneto;

public class Hero : MonoBehaviour
{
    public int m_currentHealth = 100;
    public int m_maxHealth = 100;

    public string m_name;

    public float m_jumpForce;

    public float m_punchForce;

    public RectTransform m_stretchArm;

    public AudioSource[] m_sfx;

    public ParticleSystem m_hitFx;

    public HeroHead MyHead;
    public HeroArm MyArm;
    public HeroBody MyBody;
    public HeroFist MyFist;
    [HideInInspector]
    public Hero MyEnemy;

    public List<CharacterSkin> CharacterSkins = new List<CharacterSkin>();
    public CharacterSkin CurrentCharacterSkin { get; private set; }

    public List<ColorSkin> ColorSkins = new List<ColorSkin>();
    public ColorSkin CurrentColorSkin { get; private set; }

    public GameRoot MyGameRoot { get; private set; }

    /// <summary>
    /// Built once in Awake with auto-kill off, so the same tween is rewound and replayed for every
    /// charge instead of being recreated.
    /// </summary>
    private Tweener ChargeTweener;
    public float Charge { get; private set; }

    public float HpPercentage
    {
        get
        {
            return (float)m_currentHealth / m_maxHealth;
        }
    }

    private Tweener BodyCenterOfMassTweener;
    /// <summary>
    /// Reads and writes only the x component of the body's centre of mass, so the sway tween from
    /// InitPlayer moves it without touching y or z.
    /// </summary>
    public float BodyCenterOfMassX
    {
        get
        {
            return MyBody.MyRigidbody.centerOfMass.x;
        }
        private set
        {
            Vector3 com = MyBody.MyRigidbody.centerOfMass;
            com.x = value;
            MyBody.MyRigidbody.centerOfMass = com;
        }
    }

    void Awake()
    {
        // Taken from a parent object, so a Hero must sit under a GameRoot for OnHit and Die to
        // work.
        MyGameRoot = GetComponentInParent<GameRoot>();

        ChargeTweener = DOTween.To(val => Charge = val, 0, 1, 0.5f);
        ChargeTweener.SetEase(Ease.Linear);
        ChargeTweener.Rewind(true);
        ChargeTweener.SetAutoKill(false);
    }

    /// <summary>
    /// Resets health, puts this hero's parts on the player-specific physics layers, then applies
    /// that player's default skin and starts the body sway.
    /// </summary>
    public void InitPlayer(bool isPlayer1 = true)
    {
        m_currentHealth = m_maxHealth;

        if (isPlayer1)
        {
            MyFist.gameObject.layer = LayerMask.NameToLayer("P1Fist");
            MyBody.gameObject.layer = LayerMask.NameToLayer("P1Body");
            MyHead.gameObject.layer = LayerMask.NameToLayer("P1Head");
            ApplySkin("Kiko", "Boxer", PlayerNumber.Player1);
        }
        else
        {
            MyFist.gameObject.layer = LayerMask.NameToLayer("P2Fist");
            MyBody.gameObject.layer = LayerMask.NameToLayer("P2Body");
            MyHead.gameObject.layer = LayerMask.NameToLayer("P2Head");
            ApplySkin("Baron", "Boxer", PlayerNumber.Player2);
        }

        // The centre of mass swings from x 0.15 to -0.01 over 1.25 s and back forever; the random
        // start delay of up to 0.33 s keeps two boxers out of step.
        BodyCenterOfMassTweener = DOTween.To(val => BodyCenterOfMassX = val, 0.15f, -0.01f, 1.25f);
        BodyCenterOfMassTweener.SetDelay(Random.Range(0, 0.33f));
        BodyCenterOfMassTweener.SetEase(Ease.InOutBack);
        BodyCenterOfMassTweener.SetLoops(-1, LoopType.Yoyo);
        BodyCenterOfMassTweener.SetAutoKill(false);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The fist-to-arm offset in the fist's local axes sets the stretch: a local x offset of
        // 0.3 scales the arm graphic to 0.35, and negative results clamp to 0.
        Vector3 delta = MyFist.transform.position - MyArm.transform.position;
        delta = MyFist.transform.InverseTransformVector(delta);
        float val = delta.x + 0.05f;
        if (val < 0) val = 0;
        m_stretchArm.transform.localScale = new Vector3(val, 1, 1);
    }

    private IEnumerator m_jumpCoroutine = null;
    public void Jump()
    {
        if (m_jumpCoroutine != null)
            return;
        if (m_currentHealth <= 0)
            return;
        m_jumpCoroutine = JumpOnFixedUpdate();
        StartCoroutine(m_jumpCoroutine);
    }
    private IEnumerator JumpOnFixedUpdate()
    {
        yield return new WaitForFixedUpdate();

        if (m_currentHealth <= 0)
        {
            m_jumpCoroutine = null;
            yield return null;
        }

        // Every jump restarts the charge from 0, so the next Punch spends only what filled since
        // this jump.
        this.Recharge();

        // On the ground velocity is cleared and a full jump of 0.65 up and 0.3 forward times
        // m_jumpForce is pushed; in the air only a 0.15 upward nudge is added.
        if (MyBody.IsGrounded)
        {
            MyBody.MyRigidbody.velocity = Vector3.zero;
            MyBody.MyRigidbody.angularVelocity = Vector3.zero;
            MyBody.MyRigidbody.AddForce(MyBody.transform.up * m_jumpForce * 0.65f, ForceMode.Force);
            MyBody.MyRigidbody.AddForce(MyBody.transform.right * m_jumpForce * 0.3f, ForceMode.Force);

            PlaySfx("sfx-jump");
        }
        else
        {
            MyBody.MyRigidbody.AddForce(MyBody.transform.up * m_jumpForce * 0.15f, ForceMode.Force);
            PlaySfx("sfx-jump");
        }

        MyArm.WindUp();
        MyBody.MyRigidbody.AddRelativeTorque(Vector3.back * 150, ForceMode.Force);

        m_jumpCoroutine = null;
        yield return null;
    }

    private IEnumerator m_punchCoroutine = null;
    public void Punch()
    {
        if (m_punchCoroutine != null)
            return;
        if (m_currentHealth <= 0)
            return;
        m_punchCoroutine = PunchOnFixedUpdate();
        StartCoroutine(m_punchCoroutine);
    }
    private IEnumerator PunchOnFixedUpdate()
    {
        yield return new WaitForFixedUpdate();

        if (m_currentHealth <= 0)
        {
            m_punchCoroutine = null;
            yield return null;
        }

        // The charge freezes here so the force below uses the value reached at this fixed step.
        ChargeTweener.Pause();
        PlaySfx("sfx-swish");
        MyArm.Punch(this.Charge == 1);
        // Partial charge scales from 0.3 to 0.6 of m_punchForce, and exactly full charge becomes
        // double force plus a forward lunge. Example: Charge 0.5 gives 0.45, times 1.5 at 30
        // percent health is 0.675 of m_punchForce.
        float force = m_punchForce * (0.3f + 0.3f * Charge);
        if (this.Charge == 1)
        {
            force = m_punchForce * 2;
            MyBody.MyRigidbody.AddForce(MyBody.transform.right * 1000, ForceMode.Force);
        }
        if (HpPercentage <= 0.33f)
            force *= 1.5f;
        else
        if (HpPercentage <= 0.67f)
            force *= 1.25f;
        MyFist.MyRigidbody.velocity = Vector3.zero;
        MyFist.MyRigidbody.AddForce(MyFist.transform.right * force, ForceMode.Force);

        if (Charge < 1)
        {
            MyBody.MyRigidbody.AddRelativeTorque(Vector3.forward * Random.Range(1, 1.5f) * 300f, ForceMode.Force);
            MyArm.MyRigidbody.AddRelativeTorque(Vector3.forward * Random.Range(1, 1.5f) * 150f * (Random.Range(0, 2) != 0 ? 1 : -1), ForceMode.Force);
        }

        ChargeTweener.Rewind(true);

        m_punchCoroutine = null;
        yield return null;
    }

    /// <summary>
    /// Lower health raises the tween's time scale, so a full charge takes 0.5 s above 67 percent
    /// health, about 0.33 s down to 33 percent and 0.25 s below that.
    /// </summary>
    public void Recharge()
    {
        if (HpPercentage > 0.67f)
            ChargeTweener.timeScale = 1;
        else
        if (HpPercentage > 0.33f)
            ChargeTweener.timeScale = 1.5f;
        else
            ChargeTweener.timeScale = 2.0f;

        ChargeTweener.Rewind(true);
        ChargeTweener.Play();
    }

    public void Die()
    {
        MyGameRoot.OnHeroKnockedOut(this);

        if (m_jumpCoroutine != null)
            StopCoroutine(m_jumpCoroutine);
        if (m_punchCoroutine != null)
            StopCoroutine(m_punchCoroutine);
        PlayVoiceDeath();

        // Ends the sway and returns each centre of mass to its collider-derived default, with the
        // head then twice the body's mass.
        BodyCenterOfMassTweener.Pause();

        MyBody.MyRigidbody.ResetCenterOfMass();
        MyHead.MyRigidbody.ResetCenterOfMass();
        MyFist.MyRigidbody.ResetCenterOfMass();

        MyBody.MyRigidbody.mass = 3;
        MyHead.MyRigidbody.mass = 6;
    }

    /// <summary>
    /// Shows only the character skin whose name matches and hides every damage overlay; colour
    /// skins show red objects for Player2 and blue for Player1. If no character skin matches,
    /// CurrentCharacterSkin keeps its previous value.
    /// </summary>
    public void ApplySkin ( string characterName, string designName, PlayerNumber color )
    {
        foreach ( CharacterSkin skin in CharacterSkins )
        {
            if ( skin.m_name == characterName )
            {
                CurrentCharacterSkin = skin;
            }
            
            foreach ( GameObject go in skin.m_gameObjects )
                go.SetActive(skin.m_name == characterName);
            foreach ( GameObject go in skin.m_damageObjects )
                go.SetActive(false);
        }

        foreach ( ColorSkin skin in ColorSkins )
        {
            if ( skin.m_name == designName )
            {
                CurrentColorSkin = skin;
            }

            foreach ( GameObject go in skin.m_redGameObjects )
                go.SetActive(color == PlayerNumber.Player2);

            foreach ( GameObject go in skin.m_blueGameObjects )
                go.SetActive(color == PlayerNumber.Player1);
        }
        
        this.m_name = CurrentCharacterSkin.m_name;
    }

    public void PlaySfx ( string name )
    {
        if (!GameData.SfxEnabled)
            return;
        foreach ( AudioSource audio in m_sfx )
        if ( audio.name == name )
        {
            audio.Play();
            return;
        }
    }

    public void PlayVoice ( AudioClip clip )
    {
        if (!GameData.SfxEnabled)
            return;
        if (clip == null)
            return;

        foreach (AudioSource audio in m_sfx)
        if (audio.name == "sfx-voice")
        {
            audio.clip = clip;
            audio.Play();
            return;
        }
    }

    public void OnHit(int damage, string sfx)
    {
        // Once the game is over a living hero ignores hits entirely, while a knocked-out one still
        // plays the impact sound.
        if (MyGameRoot.IsGameOver && m_currentHealth > 0)
            return;

        PlaySfx(sfx);
        if (m_currentHealth <= 0)
            return;

        m_currentHealth -= damage;
        // Damaging hits cheer, flash and refresh this hero's HP bar and play a punch camera tween;
        // zero-damage hits such as blocks play the wiggle tween for that side.
        if (damage > 0)
        {
            AudioMgr.Instance.PlaySfx("sfx-cheer");

            if (this == MyGameRoot.Hero1)
            {
                MyGameRoot.m_hero1HpBar.FlashHit();
                MyGameRoot.m_hero1HpBar.UpdateHpBar();

                DOTween.Rewind(Camera.main.gameObject, true);
                DOTween.Play(Camera.main.gameObject, "punch-left");
            }
            else
            if (this == MyGameRoot.Hero2)
            {
                MyGameRoot.m_hero2HpBar.FlashHit();
                MyGameRoot.m_hero2HpBar.UpdateHpBar();

                DOTween.Rewind(Camera.main.gameObject, true);
                DOTween.Play(Camera.main.gameObject, "punch-right");
            }
        }
        else
        if (this == MyGameRoot.Hero1)
        {
            DOTween.Rewind(Camera.main.gameObject, true);
            DOTween.Play(Camera.main.gameObject, "wiggle-left");
        }
        else
        if (this == MyGameRoot.Hero2)
        {
            DOTween.Rewind(Camera.main.gameObject, true);
            DOTween.Play(Camera.main.gameObject, "wiggle-right");
        }

        // Clamping after subtraction makes the ring-out hit of 99999 leave 0 rather than a large
        // negative.
        if (m_currentHealth < 0)
            m_currentHealth = 0;

        // Overlays stack as health falls: the first at or below 67 percent, the second at or below
        // 33 percent, the third only at zero, so the skin needs at least three entries.
        CurrentCharacterSkin.m_damageObjects[0].SetActive(HpPercentage <= 0.67f);
        CurrentCharacterSkin.m_damageObjects[1].SetActive(HpPercentage <= 0.33f);
        CurrentCharacterSkin.m_damageObjects[2].SetActive(HpPercentage <= 0);

        if (m_currentHealth <= 0)
        {
            this.Die();
        }
    }

    private AudioClip GetRandomClip ( AudioClip[] clips )
    {
        // Integer Random.Range excludes the upper bound; an empty array yields index 0, which the
        // check turns into null so PlayVoice stays silent.
        int index = Random.Range(0, clips.Length);
        if (index < 0 || index >= clips.Length)
            return null;
        return clips[index];
    }

    public void PlayVoiceTaunt()
    {
        PlayVoice(GetRandomClip(CurrentCharacterSkin.m_sfxTaunts));
    }

    public void PlayVoiceDeath()
    {
        PlayVoice(GetRandomClip(CurrentCharacterSkin.m_sfxDeaths));
    }

    public void PlayVoiceWin()
    {
        PlayVoice(GetRandomClip(CurrentCharacterSkin.m_sfxWins));
    }
}
