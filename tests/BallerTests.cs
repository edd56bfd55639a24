/*
 * Drives the game scene through host input lines and checks how the player's arms catch, hold,
 * pass and throw the ball. It also covers the special and flip buttons, what an arm on the rim
 * does to the hold and the motors, and how walking and jumping read touch buttons against keys.
 * Each test saves a character number through Play before the scene starts. A held ball is read
 * from the FixedJoint2D on the ball: null means nothing holds it, and its connected body is the
 * holding arm.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BallerTests : GameTest
{
    /// <summary>
    /// Looked up again on each access, so it finds the player of whichever scene is running now.
    /// </summary>
    private Baller baller => Get<Baller>("player");

    /// <summary>
    /// The tests read a null result here as the ball not being held by any arm.
    /// </summary>
    private static FixedJoint2D Joint()
    {
        return Get<FixedJoint2D>("ball");
    }

    private static Rigidbody2D Body(string name)
    {
        return Get<Rigidbody2D>(name);
    }

    /// <summary>
    /// The character is saved before Start so the new run sees it; the GameTest constructor has
    /// already cleared the prefs, so nothing else carries over.
    /// </summary>
    private void Play(int character)
    {
        PlayerPrefs.SetInt("character", character);
        Start("ballScene");
    }

    [Fact]
    public void TheArmCatchesTheBallAndTheSecondReleaseThrowsItAfterBalTime()
    {
        Play(0);
        // The catch attaches the ball to the arm's body at once, with no step in between.
        Do("hit ball arm");
        Assert.Same(Body("arm"), Joint().connectedBody);
        // After three jump inputs, each followed by one step, every dot clone is drawn.
        Do("jumpButtonInput", "step 1", "jumpButtonInput", "step 1", "jumpButtonInput", "step 1");
        Assert.All(Dots(), dot => Assert.True(dot.enabled));
        // The fourth jump input starts the throw, but the ball is still held after three steps and
        // leaves only after three more, so the release is delayed.
        Do("jumpButtonInput", "step 3");
        Assert.NotNull(Joint());
        Do("step 3");
        Assert.Null(Joint());
        // The thrown ball leaves with velocity (8, 16), and the dots are all hidden again.
        Assert.Equal(new Vector2(8, 16), Body("ball").velocity);
        Assert.All(Dots(), dot => Assert.False(dot.enabled));

        // Four jump inputs are needed again after the new catch: two inputs and ten steps leave
        // the ball held, and two more release it.
        Do("hit ball arm", "jumpButtonInput", "step 1", "jumpButtonInput", "step 10");
        Assert.NotNull(Joint());
        Do("jumpButtonInput", "step 1", "jumpButtonInput", "step 10");
        Assert.Null(Joint());
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void TheSpecialButtonMakesTheLowThrow(int character)
    {
        Play(character);
        // For both characters 0 and 1, two special inputs and ten steps throw at (6, 8), lower
        // than the jump throw's (8, 16).
        Do("hit ball arm", "specialButtonInput", "step 1", "specialButtonInput", "step 10");
        Assert.Null(Joint());
        Assert.Equal(new Vector2(6, 8), Body("ball").velocity);
    }

    [Fact]
    public void OnlyAnArmCatchesTheBall()
    {
        Play(0);
        // Touching the player, the floor or the hoop attaches nothing, and jointIsNull on the
        // Baller agrees with the missing joint.
        Do("hit ball player", "hit ball floor", "enter ball hoop");
        Assert.Null(Joint());
        Assert.True(baller.jointIsNull);
        // Entering the arm's trigger catches the ball just as hitting it does.
        Do("enter ball arm");
        Assert.Same(Body("arm"), Joint().connectedBody);
    }

    [Fact]
    public void Character5PassesBetweenItsArmsAtMostTwiceAHold()
    {
        Play(5);
        Transform arm = GameObject.Find("arm").transform;
        Transform arm2 = GameObject.Find("arm2").transform;
        // With character 5, the ball caught by arm moves to arm2 at the first step and stays
        // there.
        Do("hit ball arm", "step 1");
        Assert.Same(Body("arm2"), Joint().connectedBody);
        Do("step 1");
        Assert.Same(Body("arm2"), Joint().connectedBody);

        // Turning arm to 10 degrees passes the ball back to arm, which is the second switch.
        arm.eulerAngles = new Vector3(0, 0, 10);
        Do("step 1");
        Assert.Same(Body("arm"), Joint().connectedBody);

        // A third pass is set up by turning arm to 358 and arm2 to 10, yet the ball stays on arm
        // and timesSwitched stops at 2.
        arm.eulerAngles = new Vector3(0, 0, 358);
        arm2.eulerAngles = new Vector3(0, 0, 10);
        Do("step 1");
        Assert.Same(Body("arm"), Joint().connectedBody);
        Assert.Equal(2, Get<Ball>("ball").timesSwitched);

        // An arm hitting the rim drops the ball even though it is held.
        Do("hit arm rim", "step 1");
        Assert.Null(Joint());
    }

    [Theory]
    [InlineData(6)]
    [InlineData(7)]
    public void TheFlipMovesAHeldBallFromArm3ToArmAndBack(int character)
    {
        Play(character);
        // One step runs before the catch on arm3; a flip then moves the hold to arm and hides
        // arm3, and a second flip reverses both.
        Do("step 1", "hit ball arm3", "flippedButtonInput", "step 1");
        Assert.Same(Body("arm"), Joint().connectedBody);
        Assert.False(baller.arm3.activeSelf);
        Do("flippedButtonInput", "step 1");
        Assert.Same(Body("arm3"), Joint().connectedBody);
        Assert.True(baller.arm3.activeSelf);
    }

    [Fact]
    public void AnArmOnTheRimDropsTheBallAndHoldsTheMotorsOffUntilItLeaves()
    {
        Play(0);
        Do("hit ball arm", "jumpButtonInput", "step 1", "jumpButtonInput", "step 1", "jumpButtonInput", "step 1");
        // timesSwitched is set by hand so the rim hit can be seen resetting it to 0.
        Get<Ball>("ball").timesSwitched = 1;
        Do("hit arm rim");
        Assert.Null(Joint());
        Assert.Equal(0, Get<Ball>("ball").timesSwitched);
        Assert.All(Dots(), dot => Assert.False(dot.enabled));

        HingeJoint2D[] joints = { baller.hingeJoint2D, baller.hingeJoint2Darm2, baller.hingeJoint2Darm3 };
        // Jump inputs while the arm is on the rim leave every motor off; only leaving the rim
        // turns them back on, at speed 50.
        Do("jumpButtonInput", "step 1", "jumpButtonInput", "step 1");
        Assert.All(joints, joint => Assert.False(joint.useMotor));
        Do("unhit arm rim");
        Assert.All(joints, joint => Assert.True(joint.useMotor));
        Assert.All(joints, joint => Assert.Equal(50, joint.motor.motorSpeed));
    }

    [Fact]
    public void OnADesktopTheKeysPlayAndTheTouchButtonsAreNotRead()
    {
        // The flag is cleared before Start because the GameTest constructor sets it to true for
        // every test.
        Application.isMobilePlatform = false;
        Play(0);
        // The on-screen left button alone moves nothing, while the Left Arrow key brings the
        // player to (-3, 0).
        Do("leftButtonInput", "step 3");
        Assert.Equal(new Vector2(0, 0), Body("player").velocity);
        Do("leftButtonInput", "key LeftArrow", "step 3", "unkey LeftArrow");
        Assert.Equal(new Vector2(-3, 0), Body("player").velocity);

        // Pressing and releasing Space twice throws like four jump inputs, at the same (8, 16).
        Do("hit ball arm", "key Space", "step 1", "unkey Space", "step 1", "key Space", "step 1", "unkey Space", "step 10");
        Assert.Null(Joint());
        Assert.Equal(new Vector2(8, 16), Body("ball").velocity);
    }

    [Fact]
    public void OnAPhoneWalkingIsCappedTheJumpNeedsTheFloorAndTheHeldBallLocksWalking()
    {
        Play(0);
        Do("rightButtonInput", "step 3");
        // On a phone, the right button gives (3, 0) after three steps.
        Assert.Equal(new Vector2(3, 0), Body("player").velocity);
        // Jump inputs away from the floor leave the velocity at (3, 0).
        Do("rightButtonInput", "jumpButtonInput", "step 1", "jumpButtonInput", "step 1");
        Assert.Equal(new Vector2(3, 0), Body("player").velocity);
        // After touching the floor, one jump input gives (0, 6).
        Do("hit player floor", "jumpButtonInput", "step 1");
        Assert.Equal(new Vector2(0, 6), Body("player").velocity);

        // Once the ball is caught, the right button leaves the player at rest.
        Do("jumpButtonInput", "hit player floor", "hit ball arm", "step 1", "rightButtonInput", "step 1");
        Assert.Equal(new Vector2(0, 0), Body("player").velocity);
    }

    [Fact]
    public void Character2sFlipSwapsTheSpritesAndTheArmsLayerUntilReleased()
    {
        Play(2);
        SpriteRenderer body = Get<SpriteRenderer>("player");
        // For character 2, a flip swaps the body and arm sprites, moves the arm to BackArm, drops
        // the hinge limits and sets the motor speed to 260.
        Do("step 1", "flippedButtonInput", "step 1");
        Assert.Same(baller.flippedSprite, body.sprite);
        Assert.Same(baller.flippedArmSprite, baller.armRenderer.sprite);
        Assert.Equal("BackArm", baller.armRenderer.sortingLayerName);
        Assert.False(baller.hingeJoint2D.useLimits);
        Assert.Equal(260, baller.hingeJoint2D.motor.motorSpeed);
        // A second flip restores the normal sprites, the Arm layer and the limits.
        Do("flippedButtonInput", "step 1");
        Assert.Same(baller.normalSprite, body.sprite);
        Assert.Same(baller.normalArmSprite, baller.armRenderer.sprite);
        Assert.Equal("Arm", baller.armRenderer.sortingLayerName);
        Assert.True(baller.hingeJoint2D.useLimits);
    }
}
