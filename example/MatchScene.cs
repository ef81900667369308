// The engine's part, done in code: the match scene as the engine would load it, and input lines
// turned into button presses and physics contacts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using DG.Tweening;
using Garneto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the match scene, takes commands and shows what the screen shows.
/// </summary>
public class MatchScene
{
    /// <summary>
    /// Program prints this whenever Command returns false. N is 1 or 2 and picks the boxer; its
    /// rival is always the other one.
    /// </summary>
    public const string Help = "commands: press N, release N, wait S, hit N Head|Body|Fist|Ground, land N, lift N, wall N, " +
        "ringout N, taunt N, music on|off, effects on|off, click, pause, resume";

    public GameRoot MyGameRoot { get; private set; }
    public AudioMgr MyAudioMgr { get; private set; }
    public ChargeBar[] MyChargeBars { get; private set; }
    public ScreenshotHelper MyScreenshotHelper { get; private set; }
    public GameObject MyGround { get; private set; }
    /// <summary>
    /// The "ringout" command passes this collider, not a Collision, as the argument of
    /// OnTriggerEnter on a boxer's body.
    /// </summary>
    public Collider MyRingOutTrigger { get; private set; }

    /// <summary>
    /// Blank placeholders for the scene's animations, which the scripts play by target and id.
    /// </summary>
    private readonly List<Tweener> m_animations = new List<Tweener>();
    /// <summary>
    /// Every AudioSource made by Source goes here. Screen lists those that are playing.
    /// </summary>
    private readonly List<AudioSource> m_sources = new List<AudioSource>();
    /// <summary>
    /// Each boxer's Wall child, kept so "wall N" can send it a contact from that boxer's body.
    /// </summary>
    private readonly Dictionary<Hero, GameObject> m_walls = new Dictionary<Hero, GameObject>();

    /// <summary>
    /// Unloads the scene that was there and loads the match.
    /// </summary>
    public MatchScene()
    {
        // Objects of any earlier scene are destroyed before this scene's objects are created.
        EngineLoop.UnloadScene();
        // The camera is created first. Camera.main returns the first object, in creation order,
        // that has a Camera, so this one is main.
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        // These tweens have one loop each, so each plays 0.3 s forward and then stops.
        foreach (string id in new[] { "punch-left", "punch-right", "wiggle-left", "wiggle-right" })
            Animation(camera, id, 1);

        // AddComponent runs Awake at once, so the fields below are set after Awake. They are set
        // before the first frame runs Start, so only Start and later code sees them.
        MyAudioMgr = new GameObject("AudioMgr").AddComponent<AudioMgr>();
        GameObject audio = MyAudioMgr.gameObject;
        MyAudioMgr.m_audioSources = new[] { Source(audio, "sfx-cheer", 2), Source(audio, "sfx-cheer", 2) };
        MyAudioMgr.m_buttonClickSfx = Source(audio, "sfx-click", 0.2f);
        // Its clip is 120 s long, so isPlaying turns false 120 s of frames after PlayBgm, unless
        // the music is paused first.
        MyAudioMgr.m_bgm = new[] { Source(audio, "bgm", 120) };

        // GameRoot's Start runs on the first frame. It needs both heroes, both HP bars and
        // AudioMgr.Instance, so all of them are assigned in this constructor before any frame
        // runs.
        MyGameRoot = new GameObject("GameRoot").AddComponent<GameRoot>();
        // With facing 1, Hero1 stands at x = -2 facing +x. With facing -1, Hero2 stands at x = 2,
        // turned 180° about y.
        MyGameRoot.Hero1 = Boxer("Hero1", 1);
        MyGameRoot.Hero2 = Boxer("Hero2", -1);
        MyGround = new GameObject("Ground");
        MyGround.AddComponent<Collider>();
        MyRingOutTrigger = new GameObject("Ring Out Trigger").AddComponent<Collider>();

        MyGameRoot.m_hero1HpBar = HpBar(PlayerNumber.Player1);
        MyGameRoot.m_hero2HpBar = HpBar(PlayerNumber.Player2);
        // Index 0 is Player1. Screen pairs MyChargeBars[i] with the HP bar of the same index.
        MyChargeBars = new[] { ChargeBar(PlayerNumber.Player1), ChargeBar(PlayerNumber.Player2) };
        MyScreenshotHelper = new GameObject("ScreenshotHelper").AddComponent<ScreenshotHelper>();

        // Both boxers stand on the ground; the physics engine reports that contact at once.
        Command("land 1");
        // These contacts are sent before any frame has run, so each body gets its landing before
        // its Start.
        Command("land 2");
    }

    /// <summary>
    /// Positions are set in world space with z = 0. A facing of 0 or less turns the object 180°
    /// about y.
    /// </summary>
    private static GameObject Child(GameObject parent, string name, float x = 0, float y = 0, float facing = 1)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.position = new Vector3(x, y, 0);
        child.transform.rotation = facing > 0 ? Quaternion.identity : Quaternion.Euler(0, 180, 0);
        return child;
    }

    /// <summary>
    /// The clip gets the object's name. Its length decides how long isPlaying stays true after
    /// Play.
    /// </summary>
    private AudioSource Source(GameObject parent, string name, float length)
    {
        AudioSource source = Child(parent, name).AddComponent<AudioSource>();
        source.clip = new AudioClip(name, length);
        m_sources.Add(source);
        return source;
    }

    /// <summary>
    /// This tween changes no value. Its target and id let DOTween.Play or Restart find it, and
    /// Screen reports it while it plays. AutoKill is off, so it stays listed after it completes and
    /// can be restarted. It starts paused. A loop count of -1 never completes, so such a tween
    /// plays until it is paused or rewound.
    /// </summary>
    private void Animation(GameObject target, string id, int loops)
    {
        m_animations.Add(DOTween.To(value => { }, 0, 1, 0.3f).SetTarget(target).SetId(id)
            .SetLoops(loops, LoopType.Yoyo).SetAutoKill(false).Pause());
    }

    /// <summary>
    /// One boxer facing +x (facing 1) or -x (facing -1), on its side of the ring.
    /// </summary>
    private Hero Boxer(string name, float facing)
    {
        // Facing 1 gives x = -2 and facing -1 gives x = 2. All parts are offset from this x.
        float x = -2 * facing;
        GameObject go = Child(MyGameRoot.gameObject, name, x, 0, facing);
        Hero hero = go.AddComponent<Hero>();
        hero.m_jumpForce = 500;
        hero.m_punchForce = 1000;
        hero.MyBody = Part<HeroBody>(go, "Body", x, 1, facing, new Vector3(0.1f, -0.5f, 0));
        // Only the body's mass is set here.
        hero.MyBody.MyRigidbody.mass = 2;
        hero.MyHead = Part<HeroHead>(go, "Head", x, 2, facing, new Vector3(0, -0.3f, 0));
        // A null center of mass means the arm gets no CenterOfMass component.
        hero.MyArm = Part<HeroArm>(go, "Arm", x, 1.5f, facing, null);
        // The fist sits 0.5 ahead in the facing direction: Hero1's at x = -1.5, Hero2's at x =
        // 1.5.
        hero.MyFist = Part<HeroFist>(go, "Fist", x + 0.5f * facing, 1.5f, facing, new Vector3(-0.1f, 0, 0));
        // The wall sits 2 behind the boxer: Hero1's at x = -4, Hero2's at x = 4.
        m_walls[hero] = Child(go, "Wall", x - 2 * facing, 1, facing);
        m_walls[hero].AddComponent<HeroWall>();
        // Adding a RectTransform replaces the plain Transform but keeps its parent, the boxer.
        hero.m_stretchArm = Child(go, "StretchArm", x, 1.5f, facing).AddComponent<RectTransform>();
        hero.m_hitFx = Child(go, "HitFx").AddComponent<ParticleSystem>();
        // These sources are children of the boxer, so Screen names them after it, for example
        // "Hero1 sfx-jump".
        hero.m_sfx = new[] { "sfx-jump", "sfx-swish", "sfx-voice", "sfx-headshot", "sfx-bodyshot", "sfx-blocked" }
            .Select(n => Source(go, n, 0.5f)).ToArray();
        // Each character gets one shown object, three damage overlays, two taunt clips, one death
        // clip and one win clip.
        foreach (string character in new[] { "Kiko", "Baron" })
        {
            hero.CharacterSkins.Add(new CharacterSkin
            {
                m_name = character,
                m_gameObjects = new[] { Child(go, character) },
                m_damageObjects = new[] { 1, 2, 3 }.Select(i => Child(go, character + "-damage-" + i)).ToArray(),
                m_sfxTaunts = new[] { new AudioClip(character + "-taunt-1", 1), new AudioClip(character + "-taunt-2", 1) },
                m_sfxDeaths = new[] { new AudioClip(character + "-death", 1) },
                m_sfxWins = new[] { new AudioClip(character + "-win", 1) },
            });
        }
        hero.ColorSkins.Add(new ColorSkin
        {
            m_name = "Boxer",
            m_redGameObjects = new[] { Child(go, "Boxer-red") },
            m_blueGameObjects = new[] { Child(go, "Boxer-blue") },
        });
        return hero;
    }

    /// <summary>
    /// The Collider and the optional CenterOfMass are added before T, so T's Awake, which runs at
    /// once, already finds them on the part.
    /// </summary>
    private static T Part<T>(GameObject hero, string name, float x, float y, float facing, Vector3? centerOfMass) where T : Component
    {
        GameObject part = Child(hero, name, x, y, facing);
        part.AddComponent<Collider>();
        if (centerOfMass.HasValue)
            part.AddComponent<CenterOfMass>().m_centerOfMass = centerOfMass.Value;
        return part.AddComponent<T>();
    }

    /// <summary>
    /// The flash tween plays one loop. Both warning tweens loop without end.
    /// </summary>
    private HpBar HpBar(PlayerNumber player)
    {
        HpBar bar = new GameObject("HpBar " + player).AddComponent<HpBar>();
        bar.m_playerNumber = player;
        bar.m_heroName = Child(bar.gameObject, "Name").AddComponent<Text>();
        bar.m_hp = Child(bar.gameObject, "Hp").AddComponent<RectTransform>();
        bar.m_hpFlash = Child(bar.gameObject, "HpFlash").AddComponent<RectTransform>();
        Animation(bar.m_hpFlash.gameObject, "flash", 1);
        // Screen counts the active win tokens as the player's wins.
        bar.m_winTokens = new[] { 1, 2, 3 }.Select(i => Child(bar.gameObject, "Win" + i).AddComponent<RectTransform>()).ToArray();
        bar.m_hpWarning = Child(bar.gameObject, "Warning");
        Animation(bar.m_hpWarning, "warning-1", -1);
        Animation(bar.m_hpWarning, "warning-2", -1);
        return bar;
    }

    /// <summary>
    /// The HP flash and the charge flash share the id "flash". They stay apart because each tween
    /// has its own target object.
    /// </summary>
    private ChargeBar ChargeBar(PlayerNumber player)
    {
        ChargeBar bar = new GameObject("ChargeBar " + player).AddComponent<ChargeBar>();
        bar.m_playerNumber = player;
        bar.m_chargeStatusText = Child(bar.gameObject, "Status").AddComponent<Text>();
        bar.m_charge = Child(bar.gameObject, "Charge").AddComponent<RectTransform>();
        bar.m_chargeFlash = Child(bar.gameObject, "ChargeFlash");
        Animation(bar.m_chargeFlash, "flash", -1);
        return bar;
    }

    /// <summary>
    /// Carries out one input line; false for a line it does not know.
    /// </summary>
    public bool Command(string line)
    {
        // Empty entries are removed, so extra spaces are ignored. An empty line gives verb "" and
        // arg "", reaches the final else and returns false.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "";
        string arg = words.Length > 1 ? words[1] : "";
        // Wait is tested before the boxer verbs, so "wait 1" waits one second. The number uses
        // invariant culture, so "wait 1.5" advances Math.Round(1.5 / 0.02) = 75 frames. The host
        // then adds one more frame. A wait whose argument does not parse falls through to the
        // later branches.
        if (verb == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            EngineLoop.Advance(seconds);
        else if (verb == "music" && (arg == "on" || arg == "off"))
        {
            // The flag is set before PlayBgm or PauseBgm is called, so AudioMgr sees the new
            // setting.
            GameData.BgmEnabled = arg == "on";
            if (GameData.BgmEnabled)
                MyAudioMgr.PlayBgm();
            else
                MyAudioMgr.PauseBgm();
        }
        else if (verb == "effects" && (arg == "on" || arg == "off"))
            GameData.SfxEnabled = arg == "on";
        else if (verb == "click")
            MyAudioMgr.PlayButtonClickSfx();
        else if (verb == "pause")
            MyScreenshotHelper.PauseGame();
        else if (verb == "resume")
            MyScreenshotHelper.ResumeGame();
        else if (arg == "1" || arg == "2")
            return Command(verb, MyGameRoot.GetHero(arg == "1" ? PlayerNumber.Player1 : PlayerNumber.Player2),
                MyGameRoot.GetHero(arg == "1" ? PlayerNumber.Player2 : PlayerNumber.Player1), words.Length > 2 ? words[2] : "");
        else
            return false;
        // All the scene-wide verbs end here. A boxer verb returns the result of the other overload
        // instead.
        return true;
    }

    /// <summary>
    /// The third word is the part, or "" when it is missing. With an unknown part, Touched gives
    /// null, the pattern fails and the line falls through to false.
    /// </summary>
    private bool Command(string verb, Hero hero, Hero enemy, string part)
    {
        // The body and fist are read before the verb is checked, so any boxer verb needs both
        // parts set.
        GameObject body = hero.MyBody.gameObject;
        GameObject fist = hero.MyFist.gameObject;
        if (verb == "press")
            hero.Jump();
        else if (verb == "release")
            hero.Punch();
        else if (verb == "hit" && Touched(enemy, part) is GameObject touched)
        {
            // The contact reaches both objects, as the physics engine reports it.
            fist.SendMessage("OnCollisionEnter", Touch(touched));
            touched.SendMessage("OnCollisionEnter", Touch(fist));
        }
        else if (verb == "land")
            body.SendMessage("OnCollisionEnter", Touch(MyGround));
        else if (verb == "lift")
            body.SendMessage("OnCollisionExit", Touch(MyGround));
        else if (verb == "wall")
            m_walls[hero].SendMessage("OnCollisionEnter", Touch(body));
        else if (verb == "ringout")
            body.SendMessage("OnTriggerEnter", MyRingOutTrigger);
        else if (verb == "taunt")
            hero.PlayVoiceTaunt();
        else
            return false;
        return true;
    }

    /// <summary>
    /// What the screen shows, read from the UI objects and the scene.
    /// </summary>
    public string Screen()
    {
        StringBuilder screen = new StringBuilder();
        HpBar[] hpBars = { MyGameRoot.m_hero1HpBar, MyGameRoot.m_hero2HpBar };
        for (int i = 0; i < 2; i++)
        {
            HpBar hp = hpBars[i];
            ChargeBar charge = MyChargeBars[i];
            // HP and charge are the x scales of their bars, shown with two decimals. The name is
            // padded left-aligned to five characters. The warning lists its playing tweens only
            // while its object is active, and shows "off" otherwise.
            screen.AppendLine($"P{i + 1} {hp.m_heroName.text,-5} hp {hp.m_hp.transform.localScale.x:0.00}"
                + $" wins {hp.m_winTokens.Count(t => t.gameObject.activeSelf)} warning {(hp.m_hpWarning.activeSelf ? Playing(hp.m_hpWarning) : "off")}"
                + $" | charge {charge.m_charge.transform.localScale.x:0.00} {charge.m_chargeStatusText.text}{(charge.m_chargeFlash.activeSelf ? " [flash]" : "")}");
        }
        screen.AppendLine("camera: " + Playing(Camera.main.gameObject));
        // Each playing source is shown as its parent's name and its own name, for example
        // "AudioMgr sfx-click". The voice source shows its clip's name instead, for example "Hero2
        // Kiko-taunt-1".
        screen.AppendLine("sounds: " + string.Join(", ", m_sources.Where(s => s.isPlaying)
            .Select(s => s.transform.parent.gameObject.name + " " + (s.name == "sfx-voice" ? s.clip.name : s.name))));
        if (MyGameRoot.IsGameOver)
            screen.AppendLine("round over");
        return screen.ToString();
    }

    /// <summary>
    /// The ids of the target's animations that play, or "-".
    /// </summary>
    public string Playing(GameObject target) => string.Join(",",
        m_animations.Where(t => Equals(t.target, target) && t.IsPlaying()).Select(t => t.id).DefaultIfEmpty("-"));

    /// <summary>
    /// The part is the enemy's, except "Ground", which is the shared ground. Any other word gives
    /// null.
    /// </summary>
    private GameObject Touched(Hero enemy, string part) => part switch
    {
        "Head" => enemy.MyHead.gameObject,
        "Body" => enemy.MyBody.gameObject,
        "Fist" => enemy.MyFist.gameObject,
        "Ground" => MyGround,
        _ => null,
    };

    /// <summary>
    /// The contact has one point, at the other object's world position.
    /// </summary>
    private static Collision Touch(GameObject other) =>
        new Collision { gameObject = other, contacts = new[] { new ContactPoint { point = other.transform.position } } };
}
