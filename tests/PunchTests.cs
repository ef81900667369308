/*
 * Tests of P1's punch. A press jumps and starts a charge; the charge rate, like the super punch's
 * fist speed, rises as health falls. A release throws either a weak spinning punch or a full one,
 * and touches of the fist on P2 then score, block or end it. Expected speeds follow
 * Rigidbody.AddForce, which adds force times fixedDeltaTime over mass in a single call. Touches
 * are queued with Scene.Command so that several fall within one physics step.
 */
using UnityEngine;
using Xunit;

public class PunchTests : SceneTest
{
    private static Vector3 Point(Component part) => part.transform.position;

    /// <summary>
    /// A quick punch by P1, then the given parts of P2 touched by its fist in one physics step.
    /// </summary>
    private void PunchAndTouch(params string[] parts)
    {
        // Run gives the press and the release a frame each, so the punch is already under way. The
        // touches are only queued, and the final wait 0 runs the single step that sees them all.
        Run("press 1", "release 1");
        foreach (string part in parts)
            Scene.Command("hit 1 " + part);
        Run("wait 0");
    }

    [Fact]
    public void PressJumpsAndStartsTheCharge()
    {
        Hero1.MyBody.MyRigidbody.velocity = new Vector3(-5, -5, 0);
        Run("press 1");
        // Velocity cleared, then 0.3 and 0.65 of the jump force over one step of a 2 kg body.
        Assert.Equal(new Vector3(1.5f, 3.25f, 0), Hero1.MyBody.MyRigidbody.velocity);
        // Both velocity values imply a jump impulse (force times step) of 10: 0.3 × 10 / 2 = 1.5
        // and 0.65 × 10 / 2 = 3.25.
        Assert.Equal(-1.5f, Hero1.MyBody.MyRigidbody.angularVelocity.z, 4);
        Assert.Equal(-2, Hero1.MyArm.MyConfigurableJoint.targetPosition.x);
        Assert.True(Playing(Hero1, "sfx-jump"));
        // One frame of charge after the press is 0.04, and the 0.46 s wait is expected to leave
        // exactly 1, a full charge.
        Assert.Equal(0.04f, Hero1.Charge, 4);
        Run("wait 0.46");
        Assert.Equal(1, Hero1.Charge, 4);
    }

    [Fact]
    public void AirbornePressLiftsOnceWhenPressedTwice()
    {
        // Airborne, a press gives only a lift of 0.75 upward. Both presses are handled before the
        // next frame, and a second lift would have doubled the velocity to 1.5.
        Run("lift 1");
        Scene.Command("press 1");
        Run("press 1");
        Assert.Equal(new Vector3(0, 0.75f, 0), Hero1.MyBody.MyRigidbody.velocity);
        Assert.Equal(-1.5f, Hero1.MyBody.MyRigidbody.angularVelocity.z, 4);
    }

    [Theory]
    [InlineData(100, 0.04f)]
    [InlineData(67, 0.06f)]
    [InlineData(33, 0.08f)]
    public void ChargeFillsFasterAtLowHealth(int health, float charge)
    {
        // After one frame, charge goes from 0.04 at full health to 0.06 at 67 and 0.08 at 33.
        // These are the same health values at which ScreenTests sees warning-1 and warning-2.
        Hero1.m_currentHealth = health;
        Run("press 1");
        Assert.Equal(charge, Hero1.Charge, 4);
    }

    [Theory]
    [InlineData(100, 40)]
    [InlineData(67, 50)]
    [InlineData(33, 60)]
    public void FullChargeIsASuperPunchHarderAtLowHealth(int health, float fistSpeed)
    {
        Hero1.m_currentHealth = health;
        // After 0.6 s of holding, the charge is full. Release then adds 10 to the body's x speed
        // and throws the fist at 40, 50 or 60 by the same health steps.
        Run("press 1", "wait 0.6");
        float bodySpeed = SpeedX(Hero1.MyBody);
        Run("release 1");
        Assert.Equal(fistSpeed, SpeedX(Hero1.MyFist), 3);
        Assert.Equal(bodySpeed + 10, SpeedX(Hero1.MyBody), 3);
        Assert.Equal(-0.75f, Hero1.MyArm.MyConfigurableJoint.targetPosition.x);
        Assert.Equal(-1.5f, Hero1.MyBody.MyRigidbody.angularVelocity.z, 4);
        Assert.True(Playing(Hero1, "sfx-swish"));
        Assert.Equal(0, Hero1.Charge);
    }

    [Fact]
    public void QuickReleaseIsAWeakSpinningPunch()
    {
        Run("press 1", "release 1");
        // 1000 x (0.3 + 0.3 x 0.04) over one step of a 1 kg fist.
        Assert.Equal(6.24f, SpeedX(Hero1.MyFist), 3);
        // The arm target is -1.25 for a quick punch, -0.75 for a super punch and -1.5 once a punch
        // has ended.
        Assert.Equal(-1.25f, Hero1.MyArm.MyConfigurableJoint.targetPosition.x);
        Assert.InRange(Hero1.MyBody.MyRigidbody.angularVelocity.z, 1.5f, 3f);
        Assert.NotEqual(0, Hero1.MyArm.MyRigidbody.angularVelocity.z);
    }

    [Fact]
    public void SuperPunchHitsTheHeadOnce()
    {
        // A full-charge head hit takes 30 health and sets P1's body to -6 and P2's to 26. It also
        // stops the fist and ends the punch, so the repeated touch changes nothing.
        Run("press 1", "wait 0.6", "release 1", "hit 1 Head");
        Assert.Equal(70, Hero2.m_currentHealth);
        Assert.True(Playing(Hero2, "sfx-headshot"));
        Assert.Equal((-6f, 26f), (SpeedX(Hero1.MyBody), SpeedX(Hero2.MyBody)));
        Assert.Equal(Point(Hero2.MyHead), Point(Hero1.m_hitFx));
        Assert.Equal(0, SpeedX(Hero1.MyFist));
        Assert.Equal(-1.5f, Hero1.MyArm.MyConfigurableJoint.targetPosition.x);
        Run("hit 1 Head");
        Assert.Equal(70, Hero2.m_currentHealth);
    }

    [Fact]
    public void OneTouchCountsPerStepHeadBodyFistGround()
    {
        // Touches in one step are ranked head, body, fist, ground. With all four, the head scores
        // 5; without the head, the body scores 5 and knocks P2's body to 22.
        PunchAndTouch("Ground", "Fist", "Body", "Head");
        Assert.Equal(95, Hero2.m_currentHealth);
        Assert.Equal(Point(Hero2.MyHead), Point(Hero1.m_hitFx));
        PunchAndTouch("Ground", "Fist", "Body");
        Assert.Equal(90, Hero2.m_currentHealth);
        Assert.True(Playing(Hero2, "sfx-bodyshot"));
        Assert.Equal(22, SpeedX(Hero2.MyBody), 3);
        // Fist on fist is a block: both pushed apart, no damage.
        PunchAndTouch("Ground", "Fist");
        Assert.Equal(90, Hero2.m_currentHealth);
        Assert.Equal((-6f, 12f), (SpeedX(Hero1.MyBody), SpeedX(Hero2.MyBody)));
        Assert.True(Playing(Hero2, "sfx-blocked"));
        Assert.Equal("wiggle-right", Scene.Playing(Camera.main.gameObject));
        // A ground touch alone ends the punch with no score, so the later body touch is ignored.
        PunchAndTouch("Ground");
        Assert.Equal(-1.5f, Hero1.MyArm.MyConfigurableJoint.targetPosition.x);
        Run("hit 1 Body");
        Assert.Equal(90, Hero2.m_currentHealth);
    }

    [Fact]
    public void TouchOutsideAPunchCountsForNothing()
    {
        // With no punch under way, neither touch changes health, moves the hit effect from the
        // origin or starts a camera animation.
        Run("hit 1 Head", "hit 1 Fist");
        Assert.Equal(100, Hero2.m_currentHealth);
        Assert.Equal(Vector3.zero, Point(Hero1.m_hitFx));
        Assert.Equal("-", Scene.Playing(Camera.main.gameObject));
    }

    [Fact]
    public void FistMovingBackEndsThePunch()
    {
        Run("press 1", "release 1");
        // The arm's joint would pull the fist back.
        Hero1.MyFist.MyRigidbody.velocity = new Vector3(-1, 0, 0);
        // The wait 0 runs a step that sees the fist moving back, so the punch has already ended
        // before the head is touched.
        Run("wait 0", "hit 1 Head");
        Assert.Equal(-1.5f, Hero1.MyArm.MyConfigurableJoint.targetPosition.x);
        Assert.Equal(100, Hero2.m_currentHealth);
    }

    [Fact]
    public void TakingAHitShowsOnScreen()
    {
        HpBar bar = Scene.MyGameRoot.m_hero2HpBar;
        // 72 minus a super punch's 30 leaves 42, drawn as a bar scale of 0.42 (health over 100),
        // while the flash bar shows full scale. Each later hit and the ring-out turn on one more
        // damage overlay, in order.
        Hero2.m_currentHealth = 72;
        Run("press 1", "wait 0.6", "release 1", "hit 1 Head");
        Assert.Equal(0.42f, bar.m_hp.transform.localScale.x, 4);
        Assert.Equal(1, bar.m_hpFlash.transform.localScale.x);
        Assert.Equal("flash", Scene.Playing(bar.m_hpFlash.gameObject));
        Assert.Equal("punch-right", Scene.Playing(Camera.main.gameObject));
        Assert.Contains("AudioMgr sfx-cheer", Scene.Screen());
        GameObject[] overlays = Hero2.CurrentCharacterSkin.m_damageObjects;
        Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(overlays, o => o.activeSelf));
        Run("press 1", "wait 0.6", "release 1", "hit 1 Head");
        Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(overlays, o => o.activeSelf));
        Run("ringout 2");
        Assert.Equal(new[] { true, true, true }, System.Array.ConvertAll(overlays, o => o.activeSelf));
    }
}
