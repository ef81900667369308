/*
 * Match-level tests on the two boxers, run on a scene that has already had its first frame: setup,
 * round endings by knockout and ring-out, grounding, wall bounces, centre of mass and pause. Most
 * steps go through Run, which runs a command and then one frame. Scene.Command alone queues a
 * command without a frame, so it is handled together with the next Run line. Results are read from
 * the heroes, the game root and the text of Scene.Screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests : SceneTest
{
    [Fact]
    public void StartSetsUpBothBoxers()
    {
        Assert.Equal(new[] { 8, 9, 10, 11, 12, 13 }, new Component[] { Hero1.MyFist, Hero1.MyBody, Hero1.MyHead,
            Hero2.MyFist, Hero2.MyBody, Hero2.MyHead }.Select(c => c.gameObject.layer));
        Assert.Same(Hero2, Hero1.MyEnemy);
        Assert.Same(Hero1, Hero2.MyEnemy);
        Assert.True(Hero1.ColorSkins.All(s => s.m_blueGameObjects[0].activeSelf && !s.m_redGameObjects[0].activeSelf));
        Assert.True(Hero2.ColorSkins.All(s => s.m_redGameObjects[0].activeSelf && !s.m_blueGameObjects[0].activeSelf));
        string screen = Scene.Screen();
        Assert.Contains("P1 Kiko  hp 1.00 wins 0", screen);
        Assert.Contains("P2 Baron hp 1.00 wins 0", screen);
        Assert.Contains("AudioMgr bgm", screen);
        // The sway goes on for ever.
        Run("wait 10");
        // Sampled once after 10 s and again 0.2 s later; NotEqual on the arrays passes if either
        // body's x centre of mass has changed.
        float[] sway = { Hero1.BodyCenterOfMassX, Hero2.BodyCenterOfMassX };
        Run("wait 0.2");
        Assert.NotEqual(sway, new[] { Hero1.BodyCenterOfMassX, Hero2.BodyCenterOfMassX });
    }

    [Fact]
    public void KnockoutEndsTheRound()
    {
        // 30 is exactly one super punch's damage (100 to 70 in PunchTests), so the head hit below
        // ends the round.
        Hero2.m_currentHealth = 30;
        Run("press 1", "wait 0.6", "release 1");
        // No frame runs here, so P2's press is handled in the same frame as the knockout hit; the
        // test expects P2's jump sound to stay silent.
        Scene.Command("press 2");
        Run("hit 1 Head");
        Assert.True(Scene.MyGameRoot.IsGameOver);
        Assert.Equal(0, Scene.MyGameRoot.Hero2Score);
        string screen = Scene.Screen();
        Assert.Contains("P1 Kiko  hp 1.00 wins 1", screen);
        Assert.Contains("Hero1 Kiko-win", screen);
        Assert.Contains("Hero2 Baron-death", screen);
        Assert.False(Playing(Hero2, "sfx-jump"));
        // After the knockout, both centres of mass are reset to zero and the body and head carry 3
        // and 6 kg; a second later the sway reads 0.
        Assert.Equal(Vector3.zero, Hero2.MyBody.MyRigidbody.centerOfMass);
        Assert.Equal(Vector3.zero, Hero2.MyFist.MyRigidbody.centerOfMass);
        Assert.Equal((3f, 6f), (Hero2.MyBody.MyRigidbody.mass, Hero2.MyHead.MyRigidbody.mass));
        Run("wait 1");
        Assert.Equal(0, Hero2.BodyCenterOfMassX);
    }

    [Fact]
    public void RingOutKnocksOutAndEndsTheRound()
    {
        // The ring-out alone ends the round. The press that follows shows that a finished round
        // neither plays a jump sound nor builds charge.
        Run("ringout 1", "press 1", "wait 0.2");
        Assert.Equal(0, Hero1.m_currentHealth);
        Assert.Equal(1, Scene.MyGameRoot.Hero2Score);
        Assert.False(Playing(Hero1, "sfx-jump"));
        Assert.Equal(0, Hero1.Charge);
        // Once the round is over a standing boxer takes no hit.
        Run("ringout 2");
        Assert.Equal(100, Hero2.m_currentHealth);
        Assert.False(Playing(Hero2, "sfx-headshot"));
    }

    [Fact]
    public void GroundedOnlyWhileTouchingGround()
    {
        Assert.True(Hero1.MyBody.IsGrounded);
        Run("lift 1");
        Assert.False(Hero1.MyBody.IsGrounded);
        Run("land 1");
        Assert.True(Hero1.MyBody.IsGrounded);
    }

    [Fact]
    public void WallPushesBackToTheCentre()
    {
        // Both bodies move outward at 3 with an upward speed of 2. Each wall touch sets x to 10
        // towards the centre and keeps y unchanged.
        Hero1.MyBody.MyRigidbody.velocity = new Vector3(-3, 2, 0);
        Hero2.MyBody.MyRigidbody.velocity = new Vector3(3, 2, 0);
        Run("wall 1", "wall 2");
        Assert.Equal((10f, 2f), (SpeedX(Hero1.MyBody), Hero1.MyBody.MyRigidbody.velocity.y));
        Assert.Equal((-10f, 2f), (SpeedX(Hero2.MyBody), Hero2.MyBody.MyRigidbody.velocity.y));
    }

    [Fact]
    public void CenterOfMassIsSetAtStartThenDisabled()
    {
        CenterOfMass head = Hero1.MyHead.GetComponent<CenterOfMass>();
        Assert.NotEqual(Vector3.zero, head.m_centerOfMass);
        Assert.Equal(head.m_centerOfMass, Hero1.MyHead.MyRigidbody.centerOfMass);
        Assert.False(head.enabled);
    }

    [Fact]
    public void PauseFreezesPhysicsAndCharge()
    {
        // Charge and position are sampled 0.3 s into the pause and must not move over a further
        // 0.3 s; after resume both change, so the held press still counts.
        Run("press 1", "pause", "wait 0.3");
        float charge = Hero1.Charge;
        Vector3 position = Hero1.MyBody.transform.position;
        Run("wait 0.3");
        Assert.Equal((charge, position), (Hero1.Charge, Hero1.MyBody.transform.position));
        Run("resume");
        Assert.True(Hero1.Charge > charge);
        Assert.NotEqual(position, Hero1.MyBody.transform.position);
    }
}
