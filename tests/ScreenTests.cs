/*
 * Tests of what the screen and sound show: the charge and HP bars, skins, the stretched arm, and
 * the audio manager's music, effects and voices. Bars are read through the x scale of their
 * transforms and through their texts. Scene.Playing names the animation on an object, and "-" is
 * the value it gives when nothing has been triggered. Each test changes hero state or a setting,
 * runs frames with Run, and then checks the display.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : SceneTest
{
    [Fact]
    public void ChargeBarFollowsTheCharge()
    {
        // The first charge bar follows Hero1: its fill's x scale equals the charge. After 0.6 s
        // the text reads "full power!" and a flash overlay appears and animates.
        ChargeBar bar = Scene.MyChargeBars[0];
        Run("press 1", "wait 0.2");
        Assert.Equal(Hero1.Charge, bar.m_charge.transform.localScale.x);
        Assert.Equal("hold to charge", bar.m_chargeStatusText.text);
        Assert.False(bar.m_chargeFlash.activeSelf);
        Run("wait 0.4");
        Assert.Equal("full power!", bar.m_chargeStatusText.text);
        Assert.True(bar.m_chargeFlash.activeSelf);
        Assert.Equal("flash", Scene.Playing(bar.m_chargeFlash));
        // With no hero, the bar falls back to "-" and an empty fill. Destroying the game root,
        // which Object.Destroy carries to its components and child objects, leaves the flash with
        // no animation.
        Scene.MyGameRoot.Hero1 = null;
        Run("wait 0");
        Assert.Equal(("-", 0f), (bar.m_chargeStatusText.text, bar.m_charge.transform.localScale.x));
        Object.Destroy(Scene.MyGameRoot.gameObject);
        Run("wait 0");
        Assert.Equal("-", Scene.Playing(bar.m_chargeFlash));
    }

    [Fact]
    public void HpBarShowsHealthNameWinsAndWarning()
    {
        HpBar bar = Scene.MyGameRoot.m_hero1HpBar;
        Assert.Equal("Kiko", bar.m_heroName.text);
        // At 68 no warning shows, at 67 warning-1 plays and at 33 warning-2. A negative health is
        // drawn as an empty bar, and after P2's ring-out one of three win tokens is lit.
        Hero1.m_currentHealth = 68;
        bar.UpdateHpBar();
        Assert.False(bar.m_hpWarning.activeSelf);
        Hero1.m_currentHealth = 67;
        bar.UpdateHpBar();
        Assert.Equal("warning-1", Scene.Playing(bar.m_hpWarning));
        Hero1.m_currentHealth = 33;
        bar.UpdateHpBar();
        Assert.Equal("warning-2", Scene.Playing(bar.m_hpWarning));
        Hero1.m_currentHealth = -5;
        bar.UpdateHpBar();
        Assert.Equal(0, bar.m_hp.transform.localScale.x);
        Run("ringout 2");
        Assert.Equal(new[] { true, false, false }, bar.m_winTokens.Select(t => t.gameObject.activeSelf));
    }

    [Fact]
    public void ApplySkinShowsOnlyThatCharacter()
    {
        // A damage overlay is lit first, to show that ApplySkin clears every overlay as well as
        // switching to Baron's skin in Player2's red.
        Hero1.CharacterSkins[1].m_damageObjects[0].SetActive(true);
        Hero1.ApplySkin("Baron", "Boxer", PlayerNumber.Player2);
        Assert.Equal("Baron", Hero1.m_name);
        Assert.Equal(new[] { false, true }, Hero1.CharacterSkins.Select(s => s.m_gameObjects[0].activeSelf));
        Assert.DoesNotContain(Hero1.CharacterSkins.SelectMany(s => s.m_damageObjects), o => o.activeSelf);
        Assert.True(Hero1.ColorSkins.All(s => s.m_redGameObjects[0].activeSelf && !s.m_blueGameObjects[0].activeSelf));
    }

    [Fact]
    public void StretchArmSpansShoulderToFist()
    {
        Assert.Equal(0.55f, Hero1.m_stretchArm.transform.localScale.x, 4);
        Assert.Equal(0.55f, Hero2.m_stretchArm.transform.localScale.x, 4);
        // The arm reads 0.55 at rest. With the fist placed 1 unit right of the shoulder, one frame
        // later the stretch arm's x scale is expected to be 0.
        Hero2.MyFist.transform.position = Hero2.MyArm.transform.position + new Vector3(1, 0, 0);
        Run("wait 0");
        Assert.Equal(0, Hero2.m_stretchArm.transform.localScale.x);
    }

    [Fact]
    public void OnlyTheFirstAudioMgrStays()
    {
        // A second AudioMgr has its object destroyed at once, which Object's == reports as null,
        // and Instance stays the scene's own manager.
        AudioMgr copy = new GameObject("AudioMgr").AddComponent<AudioMgr>();
        Assert.True(copy.gameObject == null);
        Assert.Same(Scene.MyAudioMgr, AudioMgr.Instance);
    }

    [Fact]
    public void MusicPlaysPausesAndStaysOffWhileOff()
    {
        AudioSource music = Scene.MyAudioMgr.m_bgm[0];
        // While music is off, even a direct PlayBgm call leaves the track silent; turning music on
        // starts it.
        Run("music off");
        Assert.False(music.isPlaying);
        Scene.MyAudioMgr.PlayBgm();
        Assert.False(music.isPlaying);
        Run("music on");
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void EffectTakesTheFirstIdleSourceOrIsDropped()
    {
        AudioSource[] cheers = Scene.MyAudioMgr.m_audioSources;
        // The first cheer holds source 0 past the 1 s wait, so the second cheer takes source 1 and
        // the third finds no idle source and is dropped. 1.1 s later, source 0 has stopped while
        // source 1 still plays.
        AudioMgr.Instance.PlaySfx("sfx-cheer");
        Run("wait 1");
        AudioMgr.Instance.PlaySfx("sfx-cheer");
        AudioMgr.Instance.PlaySfx("sfx-cheer");
        Run("wait 1.1");
        Assert.Equal((false, true), (cheers[0].isPlaying, cheers[1].isPlaying));
        Run("click");
        Assert.True(Scene.MyAudioMgr.m_buttonClickSfx.isPlaying);
    }

    [Fact]
    public void EffectsOffSilencesEffectsAndVoices()
    {
        // With effects off, the click, the jump, the taunt and a direct PlaySfx add nothing, so
        // the screen's sound list ends with the music alone.
        Run("effects off", "click", "press 1", "taunt 1");
        AudioMgr.Instance.PlaySfx("sfx-cheer");
        Assert.EndsWith("sounds: AudioMgr bgm", Scene.Screen().TrimEnd());
    }

    [Fact]
    public void TauntPlaysAClipOfTheSkinOnTheVoiceSource()
    {
        Run("taunt 2");
        AudioSource voice = Hero2.m_sfx.First(s => s.name == "sfx-voice");
        Assert.True(voice.isPlaying);
        Assert.Contains(voice.clip, Hero2.CurrentCharacterSkin.m_sfxTaunts);
        // An empty taunt list leaves the voice source silent.
        Hero1.CurrentCharacterSkin.m_sfxTaunts = new AudioClip[0];
        Run("taunt 1");
        Assert.False(Playing(Hero1, "sfx-voice"));
    }
}
