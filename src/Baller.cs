/*
 * Drives a player body whose motorised hinge-joint arms swing, hold and throw a ball, and moves
 * the body left and right with physics forces. FixedUpdate passes each physics step to realInput
 * on mobile, where on-screen buttons flip held-state flags through the ...ButtonInput methods, or
 * to pcInput elsewhere, where keys are polled. Both apply movement first, then run the branch
 * picked by the stored "character" preference (0 to 7), then a shared tail. Each branch turns
 * press and release edges into motor speeds, joint limits, sprite and layer swaps and, after a
 * delay, an impulse that throws the ball. State such as counter, ballTimer, the started flags,
 * jointIsNull and one JointMotor2D struct written to every joint carries across steps, so the
 * order of blocks inside a step decides which motor setting a joint keeps; floor and rim callbacks
 * set isLanded and isOnRim, and setTrajectoryPoints moves a pool of dots to preview the throw.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;



/// <summary>
/// Keeps its tunables and scene references in public fields that the inspector or other components
/// can set, and owns the arm, throw and preview state itself. All per-step work happens in
/// FixedUpdate and the collision callbacks, so nothing here runs while the component is disabled.
/// </summary>
public class Baller : MonoBehaviour
{
    // Prefeb

    public GameObject TrajectoryPointPrefeb;

    // Public references

    public HingeJoint2D hingeJoint2D;
    /// <summary>
    /// Second arm joint. Character 4, 5 and 6 branches drive it, and the rim handling in both input
    /// methods writes to it for every character, so it has to be assigned even where a character
    /// never swings it.
    /// </summary>
    public HingeJoint2D hingeJoint2Darm2;
    /// <summary>
    /// Third arm joint, driven by the character 4, 5, 6 and 7 branches and, like hingeJoint2Darm2,
    /// switched off by the rim handling for every character.
    /// </summary>
    public HingeJoint2D hingeJoint2Darm3;
    /// <summary>
    /// Renderer of the usual front arm. Flip inputs swap its sprite and move it between the "Arm"
    /// and "BackArm" sorting layers; characters 6 and 7 hide it while their alternate arm is shown.
    /// </summary>
    public SpriteRenderer armRenderer;
    /// <summary>
    /// Renderer of the second visible arm. Character 4 gives it the opposite sorting layer to
    /// armRenderer on a flip, and characters 6 and 7 hide it during a flip.
    /// </summary>
    public SpriteRenderer armRenderer2;
    /// <summary>
    /// Its z rotation is read by the character 5 pass logic; characters 6 and 7 also show its
    /// sprite, collider and armMagnet in place of arm3 while flip or trick is held.
    /// </summary>
    public GameObject arm;
    /// <summary>
    /// Only its z rotation is used, by the character 5 pass logic that decides when the ball moves
    /// between the two arms.
    /// </summary>
    public GameObject arm2;
    /// <summary>
    /// Deactivated while characters 6 and 7 show arm instead, and reactivated on release; several
    /// paths also snap its rotation back to identity.
    /// </summary>
    public GameObject arm3;

    // Private references

    private Rigidbody2D rb2d;
    /// <summary>
    /// JointMotor2D is a struct, so this is one value that every motor change edits and then
    /// assigns to a joint. Any joint given it receives both the torque set in Start and whatever
    /// speed was written last.
    /// </summary>
    private JointMotor2D jointMotor;

    // Public variables

    public Vector2 movementVelocity;
    /// <summary>
    /// Impulse applied to the body on a press start, only if isLanded is true at that moment.
    /// </summary>
    public Vector2 jumpForce;
    /// <summary>
    /// Motor speed while the jump input is held, in the joint's degrees per second.
    /// </summary>
    public float forwardSpeed;
    /// <summary>
    /// Motor speed after a release once counter is no longer 1, i.e. from the second counted
    /// release on.
    /// </summary>
    public float retractSpeed;
    /// <summary>
    /// Motor speed after the first counted release, and the base for the 1.3 times flip spin, the
    /// 1.5 times trick spin and the quarter speed used when leaving the rim.
    /// </summary>
    public float minimumRetractSpeed;
    /// <summary>
    /// Seconds accumulated on released steps toward balTime. It is reset on every jump or special
    /// press start and is shared by the jump and special throws.
    /// </summary>
    public float ballTimer;
    /// <summary>
    /// Armed on each jump press start; the throw can only fire while it is set, and it is cleared
    /// once balTime has passed.
    /// </summary>
    public bool readyToShoot;
    /// <summary>
    /// Set only by floor contact and cleared on every jump press start, even an airborne one. It
    /// gates the jump impulse and the landed stop in the movement code.
    /// </summary>
    private bool isLanded;
    public bool justLanded;
    /// <summary>
    /// True between rim contact and rim exit. While set, the branches skip their motor changes and
    /// the step tail switches all three motors off.
    /// </summary>
    private bool isOnRim;
    /// <summary>
    /// Jump press-edge latch. False means the next held step is a press start; true means the next
    /// released step is a release edge.
    /// </summary>
    private bool started;
    /// <summary>
    /// Press-edge latch for the special input, working the same way as started.
    /// </summary>
    private bool specialStarted;
    /// <summary>
    /// Copied into jointMotor once in Start; later changes to this field do not reach the joints.
    /// </summary>
    public float maxTorque;
    /// <summary>
    /// Ball object whose Ball, Rigidbody2D, SpriteRenderer and FixedJoint2D components are used
    /// here. This class never assigns it.
    /// </summary>
    public GameObject ball;
    /// <summary>
    /// Releases counted while a ball was held. At 1 the jump press shows the preview, and at 2 or
    /// more the throw timer runs. Only the character 6 throw resets it to 0 here.
    /// </summary>
    public int counter;
    /// <summary>
    /// Character 5: the first arm holds the ball and may pass it once it reaches its rest angle.
    /// Cleared on a throw or rim contact.
    /// </summary>
    public bool arm1hasball;
    /// <summary>
    /// Character 5: the second arm holds the ball; mirror of arm1hasball.
    /// </summary>
    public bool arm2hasball;
    /// <summary>
    /// True means no ball is attached to the arms. Releases are counted and previews shown only
    /// while it is false. Here it is set false by character 5 passes and true by character 6 and 7
    /// throws.
    /// </summary>
    public bool jointIsNull = true;
    /// <summary>
    /// Character 5 arm choice for the next press: true swings hingeJoint2D, false swings
    /// hingeJoint2Darm2.
    /// </summary>
    public bool switchHand = true;
    /// <summary>
    /// Delay in seconds after the counted release before the ball is thrown.
    /// </summary>
    public float balTime;
    public Vector2 maxVelocity;
    /// <summary>
    /// Trick edge latch, initially false so the first released step runs the trick release path
    /// once and arms it.
    /// </summary>
    private bool startedA;
    public int lastMove;
    public bool previousMove;
    /// <summary>
    /// Character 5 pass gate. It is set when an arm swings out of its rest zone and cleared by each
    /// pass, so one rest visit gives at most one pass.
    /// </summary>
    public bool ready = true;
    /// <summary>
    /// Flip edge latch, initially true, so nothing flip-related runs until the first press.
    /// </summary>
    private bool startedB = true;
    /// <summary>
    /// Impulse for the normal throw, also used divided by the ball's mass as the preview's launch
    /// velocity.
    /// </summary>
    public Vector2 throwForce;
    /// <summary>
    /// Impulse for the special or low throw and for its preview.
    /// </summary>
    public Vector2 lowThrowForce;


    // Trajectory 

    private List<GameObject> trajectoryPoints;
    /// <summary>
    /// Size of the dot pool built in Start. Loops index the pool by this count, so it must not grow
    /// after Start has filled the list.
    /// </summary>
    public int numOfTrajectoryPoints = 15;
    private float dt;
    /// <summary>
    /// Shows the normal-throw preview while set. It is raised on a press after the first counted
    /// release and cleared by the throw or by rim contact.
    /// </summary>
    public bool isPressed;

    //Input

    private bool leftButton;
    /// <summary>
    /// The direction, flip, jump and trick flags hold mobile button state flipped by the matching
    /// ...ButtonInput methods, and only realInput reads them.
    /// </summary>
    private bool rightButton;
    private bool flippedButton;
    private bool jumpButton;
    private bool trickButton;
    /// <summary>
    /// Blocks walking while landed with a ball that has a FixedJoint2D. It is recomputed at the end
    /// of each step and read at the start of the next.
    /// </summary>
    private bool cantMove = false;
    /// <summary>
    /// Shows the low-throw preview. It is set on a special press while a ball is attached and
    /// cleared when the low throw fires.
    /// </summary>
    public bool isSpecialPressed;
    private bool specialButton;
    /// <summary>
    /// Armed on each special press start and cleared once the low throw's delay has passed.
    /// </summary>
    public bool specialReadyToShoot;
    /// <summary>
    /// Releases of the special input counted while a ball was held. One is enough to start the
    /// low-throw timer.
    /// </summary>
    public int specialCounter;
    public JointAngleLimits2D specialJointLimit;
    public JointAngleLimits2D jointLimit;
    /// <summary>
    /// Body and arm sprites for the flipped and normal poses, swapped by the flip and trick blocks.
    /// </summary>
    public Sprite flippedSprite;
    public Sprite flippedArmSprite;
    public Sprite normalSprite;
    public Sprite normalArmSprite;
    public bool toggled = true;

    // Skins
    private int characterPref;

    //arm3//

    public CircleCollider2D armMagnet;
    /// <summary>
    /// Counts jumps that actually applied the impulse for characters 5, 6 and 7, and is logged on
    /// every press start.
    /// </summary>
    public int realcounter;


    //-----------------------------------------------------

    void Start()
    {
        // Picks the per-character branch for the whole session. It is read only here, so a later
        // change to the preference takes effect only when this component starts again. A missing
        // key yields 0, the first branch.
        characterPref = PlayerPrefs.GetInt("character");
        jointLimit.min = 0;
        jointLimit.max = 230;
        specialJointLimit.min = 0;
        specialJointLimit.max = -230;

        // The dot pool is created once, before any step can call setTrajectoryPoints or hide dots.
        trajectoryPoints = new List<GameObject>();
        rb2d = gameObject.GetComponent<Rigidbody2D>();
        // Setting torque on the struct reaches a joint only when the struct is assigned back.
        // Because the same struct is later given to hingeJoint2Darm2 and hingeJoint2Darm3 as well,
        // they get this torque too.
        jointMotor.maxMotorTorque = maxTorque;
        hingeJoint2D.motor = jointMotor;

        for (int i = 0; i < numOfTrajectoryPoints; i++)
        {
            // Dots start hidden. setTrajectoryPoints enables them, and each throw path and rim
            // contact disables them again.
            GameObject dot = Instantiate(TrajectoryPointPrefeb);
            dot.GetComponent<Renderer>().enabled = false;
            // Inserting at index i into a list of length i appends, so pool order matches the
            // sample times used in setTrajectoryPoints.
            trajectoryPoints.Insert(i, dot);

        }

    }

    /// <summary>
    /// Input is processed at the physics rate, so inside these calls Time.deltaTime reports the
    /// fixed step and ballTimer grows by that amount per call.
    /// </summary>
    void FixedUpdate()
    {
        // Mobile reads the button flags and every other platform reads the keyboard. Both share
        // the same state fields, so only one path drives a session.
        if (Application.isMobilePlatform)
            realInput();
        else
            pcInput();

    }

    /// <summary>
    /// Each call flips the flag instead of setting it, so the caller must invoke it once on press
    /// and once on release. An unmatched call leaves the flag inverted until the next call.
    /// </summary>
    public void rightButtonInput()
    {

        rightButton = !rightButton;
   
    }
    /// <summary>
    /// Same toggle contract. Movement checks left before right, so with both flags set the body
    /// moves left.
    /// </summary>
    public void leftButtonInput()
    {

        leftButton = !leftButton;
    }
    /// <summary>
    /// Toggles the jump flag that every realInput branch turns into press and release edges through
    /// started.
    /// </summary>
    public void jumpButtonInput()
    {

        jumpButton = !jumpButton;
    }
    /// <summary>
    /// Toggles the trick flag; realInput acts only on its edges, through startedA.
    /// </summary>
    public void trickButtonInput()
    {
        trickButton = !trickButton;
    }
    /// <summary>
    /// Toggles the special flag, which only the character 0 and 1 branches of realInput read.
    /// </summary>
    public void specialButtonInput()
    {
        specialButton = !specialButton;
    }
    /// <summary>
    /// Toggles the flip flag, which only the character 2, 4, 6 and 7 branches of realInput read.
    /// </summary>
    public void flippedButtonInput()
    {
        flippedButton = !flippedButton;
    }
    /// <summary>
    /// Per-step mobile handler: movement, then the branch for characterPref, then the shared tail
    /// that refreshes previews, holds motors off on the rim and recomputes cantMove. A
    /// characterPref outside 0 to 7 matches no branch, so only movement and the tail run.
    /// </summary>
    private void realInput()
    {

        // cantMove blocks both directions but not the landed stop further down.
        if (leftButton && !cantMove)
        {

            // The push is added on every held step, then x speed is capped at 3 either way while y
            // is untouched. AddForce takes effect in the next simulation step, so the cap checks
            // the speed from before this push.
            rb2d.AddForce(-movementVelocity);
            if (rb2d.velocity.x <= -3)
            {
                rb2d.velocity = new Vector2(-3, rb2d.velocity.y);

            }

        }
        else if (rightButton && !cantMove)
        {
            rb2d.AddForce(movementVelocity);
            if (rb2d.velocity.x >= 3)
            {
                rb2d.velocity = new Vector2(3, rb2d.velocity.y);
            }

        }
        else if (isLanded)
        {
            rb2d.velocity = new Vector2(0, 0);
        }


        // Character 0: one arm on hingeJoint2D with jump, special and trick inputs. The jump block
        // here is the template every other branch repeats, changing only which joints it drives.
        if (characterPref == 0)
        {
            // started turns the held flag into a one-step press edge: the block under !started
            // runs only on the first held step.
            if (jumpButton)
            {
                // The preview appears on the press that follows the first counted release: counter
                // reaches 1 on the first release with a ball held, so holding again shows where
                // throwForce would send it.
                if (counter == 1)
                {
                    isPressed = true;
                }
                if (!started)
                {

                    // isLanded is cleared on every press start, so a press in the air only swings
                    // the arm.
                    if (isLanded)
                    {
                        rb2d.AddForce(jumpForce, ForceMode2D.Impulse);

                    }

                    isLanded = false;
                    started = true;
                    // On the rim the motor is left alone; the step tail keeps it off there.
                    if (!isOnRim)
                    {
                        hingeJoint2D.useLimits = true;
                        hingeJoint2D.useMotor = true;
                        jointMotor.motorSpeed = forwardSpeed;
                        hingeJoint2D.motor = jointMotor;
                    }

                    // Arms the throw and restarts its delay, so a new press before the delay ends
                    // pushes the throw back.
                    readyToShoot = true;
                    ballTimer = 0;
                }
            }

            else
            {
                // Release path. The started check below is true only on the first released step
                // after a press, because started is cleared at the bottom of this block.
                if (started)
                {
                    // Releases count only while a ball is attached, so swinging an empty arm never
                    // moves toward a throw.
                    if (jointIsNull == false)
                    { counter = counter + 1; }

                    if (!isOnRim)
                    {
                        // Trace with a ball held and counter at 0: the first release makes counter
                        // 1 and the arm returns at minimumRetractSpeed; the second makes it 2 and
                        // the arm returns at retractSpeed, which also lets the throw below run.
                        if (counter == 1)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = minimumRetractSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }
                        else
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = retractSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }


                    }

                }

                // This runs on every released step, not just the release edge, so ballTimer keeps
                // growing. With balTime 0.05 and a 0.02 step, the sums are 0.02, 0.04 and 0.06, so
                // the throw fires on the third released step.
                if (readyToShoot)
                {
                    if (counter >= 2)
                    {
                        ballTimer = ballTimer + Time.deltaTime;
                        if (ballTimer > balTime)
                        {
                            // If no ball is referenced, nothing is thrown, but readyToShoot is
                            // still cleared below.
                            if (ball != null)
                            {
                                ball.GetComponent<Ball>().destroyJoint();
                                // Zeroing the ball's velocity first makes its launch velocity
                                // exactly throwForce divided by its mass, which is what the
                                // preview computes.
                                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                ball.GetComponent<Rigidbody2D>().AddForce(throwForce, ForceMode2D.Impulse);

                                for (int i = 0; i < numOfTrajectoryPoints; i++)
                                {
                                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                                }
                                isPressed = false;

                            }
                            // Cleared whether or not a ball was thrown, so the timer stops until a
                            // new press re-arms it.
                            readyToShoot = false;
                        }
                    }
                }

                // Closes the one-step release edge and lets the next press be detected.
                started = false;

            }

            // Special input: the same edge scheme as the jump, with its own latch and counter, but
            // it never jumps and throws with lowThrowForce.
            if (specialButton)
            {
                // Unlike the jump preview, the low-throw preview shows from the first press
                // whenever a ball is attached.
                if (jointIsNull == false)
                {
                    isSpecialPressed = true;

                }
                if (!specialStarted)
                {

                    
                    specialStarted = true;

                        if (!isOnRim)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = forwardSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }

                        specialReadyToShoot = true;

                    // ballTimer is shared with the jump block, so a special press also restarts
                    // any pending jump-throw delay, and the reverse.
                    ballTimer = 0;

                }




            }
            else
            {

                if (specialStarted)
                {

                    // specialCounter counts held-ball releases the same way counter does.
                    if (jointIsNull == false)
                    { specialCounter = specialCounter + 1; }

                        if (!isOnRim)
                        {
                            // The first counted special release retracts at minimumRetractSpeed
                            // and later ones at retractSpeed.
                            if (specialCounter == 1)
                            {
                                hingeJoint2D.useLimits = true;
                                hingeJoint2D.useMotor = true;
                                jointMotor.motorSpeed = minimumRetractSpeed;
                                hingeJoint2D.motor = jointMotor;
                            }
                            else
                            {
                                hingeJoint2D.useLimits = true;
                                hingeJoint2D.useMotor = true;
                                jointMotor.motorSpeed = retractSpeed;
                                hingeJoint2D.motor = jointMotor;
                            }


                        }

                }

                if (specialReadyToShoot)
                {
                    // One counted release is enough here, so a single press and release with a
                    // ball held sends the low throw after balTime.
                    if (specialCounter >= 1)
                    {
                        ballTimer = ballTimer + Time.deltaTime;
                        if (ballTimer > balTime)
                        {
                            if (ball != null)
                            {
                                ball.GetComponent<Ball>().destroyJoint();
                                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                // Launch velocity is lowThrowForce divided by the ball's mass,
                                // because the velocity was zeroed first.
                                ball.GetComponent<Rigidbody2D>().AddForce(lowThrowForce, ForceMode2D.Impulse);

                                for (int i = 0; i < numOfTrajectoryPoints; i++)
                                {
                                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                                }
                                isSpecialPressed = false;

                            }
                            specialReadyToShoot = false;
                        }
                    }
                }

                // Closes the special release edge, as started does for the jump.
                specialStarted = false;

            }


            // Trick input. A press frees the joint from its limits and spins it; the release
            // restores the limits. startedA makes each part run once per edge.
            if (trickButton)
            {
                if (startedA)
                {
                    // Without limits the arm can rotate past its normal range while the motor
                    // turns it at 1.5 times minimumRetractSpeed; a minimumRetractSpeed of 120
                    // gives 180.
                    hingeJoint2D.useLimits = false;
                    hingeJoint2D.useMotor = true;
                    jointMotor.motorSpeed = minimumRetractSpeed * 1.5f;
                    hingeJoint2D.motor = jointMotor;
                    startedA = false;
                }
                else
                {

                }
            }
            else
            {
                // On release only the limits come back. useMotor stays on and the struct is
                // reassigned unchanged, so the arm keeps the last speed written until another
                // block sets one.
                if (!startedA)
                {
                    hingeJoint2D.useLimits = true;
                    hingeJoint2D.motor = jointMotor;
                    startedA = true;
                }
                else
                {

                }
            }



        }
        else if (characterPref == 1)
        {
            // Character 1: the jump and trick blocks match character 0; the special press instead
            // spins the arm freely, like the trick.
            if (jumpButton)
            {
                if (counter == 1)
                {
                    isPressed = true;
                }
                if (!started)
                {

                    if (isLanded)
                    {
                        // Impulse only when landed; isLanded is then cleared below whether or not
                        // the jump happened.
                        rb2d.AddForce(jumpForce, ForceMode2D.Impulse);

                    }

                    isLanded = false;
                    started = true;
                    if (!isOnRim)
                    {
                        hingeJoint2D.useLimits = true;
                        hingeJoint2D.useMotor = true;
                        jointMotor.motorSpeed = forwardSpeed;
                        hingeJoint2D.motor = jointMotor;
                    }

                    readyToShoot = true;
                    ballTimer = 0;
                }
            }

            else
            {
                if (started)
                {
                    // Counts the release only with a ball attached, which is what advances toward
                    // the throw.
                    if (jointIsNull == false)
                    { counter = counter + 1; }

                    if (!isOnRim)
                    {
                        if (counter == 1)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = minimumRetractSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }
                        else
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = retractSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }


                    }

                }

                if (readyToShoot)
                {
                    // Throw timer, running on released steps once two held-ball releases are
                    // counted.
                    if (counter >= 2)
                    {
                        ballTimer = ballTimer + Time.deltaTime;
                        if (ballTimer > balTime)
                        {
                            if (ball != null)
                            {
                                ball.GetComponent<Ball>().destroyJoint();
                                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                ball.GetComponent<Rigidbody2D>().AddForce(throwForce, ForceMode2D.Impulse);

                                for (int i = 0; i < numOfTrajectoryPoints; i++)
                                {
                                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                                }
                                isPressed = false;

                            }
                            readyToShoot = false;
                        }
                    }
                }

                started = false;

            }

            // Special input for character 1: the preview and low throw work as in character 0, but
            // the arm motion is the free spin.
            if (specialButton)
            {
                if (jointIsNull == false)
                {
                    // Low-throw preview is requested from the first press while a ball is
                    // attached.
                    isSpecialPressed = true;

                }
                if (!specialStarted)
                {

                    
                    specialStarted = true;

                    if (!isOnRim)
                    {
                        // Frees the joint and spins it at 1.5 times minimumRetractSpeed, the same
                        // motion as the trick press.
                        hingeJoint2D.useLimits = false;
                        hingeJoint2D.useMotor = true;
                        jointMotor.motorSpeed = minimumRetractSpeed * 1.5f;
                        hingeJoint2D.motor = jointMotor;
                    }

                    specialReadyToShoot = true;

                    ballTimer = 0;
                }

            }
            else
            {

                // The release edge still counts the release when a ball is attached, which is what
                // starts the low-throw timer.
                if (specialStarted)
                {

                    if (jointIsNull == false)
                    { specialCounter = specialCounter + 1; }
                    if (!isOnRim)
                    {
                        // On release only the limits return; no retract speed is chosen, so the
                        // arm keeps turning at the spin speed against its limits.
                        hingeJoint2D.useLimits = true;
                        hingeJoint2D.motor = jointMotor;
                    }

                }

                if (specialReadyToShoot)
                {
                    if (specialCounter >= 1)
                    {
                        // Shares ballTimer with the jump block; a jump press in between restarts
                        // this delay.
                        ballTimer = ballTimer + Time.deltaTime;
                        if (ballTimer > balTime)
                        {
                            if (ball != null)
                            {
                                ball.GetComponent<Ball>().destroyJoint();
                                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                ball.GetComponent<Rigidbody2D>().AddForce(lowThrowForce, ForceMode2D.Impulse);

                                for (int i = 0; i < numOfTrajectoryPoints; i++)
                                {
                                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                                }
                                isSpecialPressed = false;

                            }
                            specialReadyToShoot = false;
                        }
                    }
                }

                specialStarted = false;

            }


            // Trick edge handling as in character 0. It runs after the special block, so on a step
            // where both change the motor, the trick's setting is the one kept.
            if (trickButton)
            {
                if (startedA)
                {
                    hingeJoint2D.useLimits = false;
                    hingeJoint2D.useMotor = true;
                    jointMotor.motorSpeed = minimumRetractSpeed * 1.5f;
                    hingeJoint2D.motor = jointMotor;
                    startedA = false;
                }
                else
                {

                }
            }
            else
            {
                if (!startedA)
                {
                    hingeJoint2D.useLimits = true;
                    hingeJoint2D.motor = jointMotor;
                    startedA = true;
                }
                else
                {

                }
            }
        }

        else if (characterPref == 2)
        {
            // Character 2: the character 0 jump and trick blocks plus a flip input, with no
            // special input.
            if (jumpButton)
            {
                if (counter == 1)
                {
                    // Preview on a press after the first counted release, as in character 0.
                    isPressed = true;
                }
                if (!started)
                {

                    if (isLanded)
                    {
                        rb2d.AddForce(jumpForce, ForceMode2D.Impulse);

                    }

                    isLanded = false;
                    started = true;
                    if (!isOnRim)
                    {
                        hingeJoint2D.useLimits = true;
                        hingeJoint2D.useMotor = true;
                        jointMotor.motorSpeed = forwardSpeed;
                        hingeJoint2D.motor = jointMotor;
                    }

                    readyToShoot = true;
                    ballTimer = 0;
                }
            }

            else
            {
                if (started)
                {
                    // Only held-ball releases advance counter; the retract speed below depends on
                    // it.
                    if (jointIsNull == false)
                    { counter = counter + 1; }

                    if (!isOnRim)
                    {
                        if (counter == 1)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = minimumRetractSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }
                        else
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = retractSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }


                    }

                }

                if (readyToShoot)
                {
                    if (counter >= 2)
                    {
                        // Released steps add to ballTimer until it passes balTime, then the throw
                        // fires once.
                        ballTimer = ballTimer + Time.deltaTime;
                        if (ballTimer > balTime)
                        {
                            if (ball != null)
                            {
                                ball.GetComponent<Ball>().destroyJoint();
                                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                ball.GetComponent<Rigidbody2D>().AddForce(throwForce, ForceMode2D.Impulse);

                                for (int i = 0; i < numOfTrajectoryPoints; i++)
                                {
                                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                                }
                                isPressed = false;

                            }
                            readyToShoot = false;
                        }
                    }
                }

                started = false;

            }

            // Flip input. startedB starts true, so nothing happens until the first press. The
            // press frees the joint, spins it at 1.3 times minimumRetractSpeed, swaps the body and
            // arm sprites and draws the arm on "BackArm".
            if (flippedButton)
            {
                if (startedB)
                {
                    hingeJoint2D.useLimits = false;
                    hingeJoint2D.useMotor = true;
                    jointMotor.motorSpeed = minimumRetractSpeed * 1.3f;
                    hingeJoint2D.motor = jointMotor;
                    startedB = false;
                    gameObject.GetComponent<SpriteRenderer>().sprite = flippedSprite;
                    armRenderer.sprite = flippedArmSprite;
                    armRenderer.sortingLayerName = "BackArm";
                }
                else
                {

                }
            }
            else
            {
                // Release restores the sprites, the "Arm" layer and the limits. As with the trick
                // release, the motor keeps the last speed in the struct.
                if (!startedB)
                {
                    hingeJoint2D.useLimits = true;
                    hingeJoint2D.motor = jointMotor;
                    startedB = true;
                    gameObject.GetComponent<SpriteRenderer>().sprite = normalSprite;
                    armRenderer.sprite = normalArmSprite;
                    armRenderer.sortingLayerName = "Arm";

                }
                else
                {

                }
            }

            // Runs after the flip block, so if both are pressed on the same step the trick's 1.5
            // times speed is what the joint keeps.
            if (trickButton)
            {
                if (startedA)
                {
                    hingeJoint2D.useLimits = false;
                    hingeJoint2D.useMotor = true;
                    jointMotor.motorSpeed = minimumRetractSpeed * 1.5f;
                    hingeJoint2D.motor = jointMotor;
                    startedA = false;
                }
                else
                {

                }
            }
            else
            {
                if (!startedA)
                {
                    hingeJoint2D.useLimits = true;
                    hingeJoint2D.motor = jointMotor;
                    startedA = true;
                }
                else
                {

                }
            }
        }

        else if (characterPref == 3)
        {
            // Character 3: the character 0 jump and trick blocks only, with no special or flip
            // input.
            if (jumpButton)
            {
                if (counter == 1)
                {
                    isPressed = true;
                }
                if (!started)
                {

                    if (isLanded)
                    {
                        // Jump impulse when landed; the arm swing below happens on every press
                        // start regardless.
                        rb2d.AddForce(jumpForce, ForceMode2D.Impulse);

                    }

                    isLanded = false;
                    started = true;
                    if (!isOnRim)
                    {
                        hingeJoint2D.useLimits = true;
                        hingeJoint2D.useMotor = true;
                        jointMotor.motorSpeed = forwardSpeed;
                        hingeJoint2D.motor = jointMotor;
                    }

                    readyToShoot = true;
                    ballTimer = 0;
                }
            }

            else
            {
                if (started)
                {
                    // Counted release while holding; counter 1 gives the slow return and 2 or more
                    // the fast one plus the throw timer.
                    if (jointIsNull == false)
                    { counter = counter + 1; }

                    if (!isOnRim)
                    {
                        if (counter == 1)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = minimumRetractSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }
                        else
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = retractSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }


                    }

                }

                if (readyToShoot)
                {
                    if (counter >= 2)
                    {
                        // Throw timer on released steps; readyToShoot stays set until balTime has
                        // passed.
                        ballTimer = ballTimer + Time.deltaTime;
                        if (ballTimer > balTime)
                        {
                            if (ball != null)
                            {
                                ball.GetComponent<Ball>().destroyJoint();
                                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                ball.GetComponent<Rigidbody2D>().AddForce(throwForce, ForceMode2D.Impulse);

                                for (int i = 0; i < numOfTrajectoryPoints; i++)
                                {
                                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                                }
                                isPressed = false;

                            }
                            readyToShoot = false;
                        }
                    }
                }

                started = false;

            }


            // Trick edges as in character 0; this is the last motor write in this branch.
            if (trickButton)
            {
                if (startedA)
                {
                    hingeJoint2D.useLimits = false;
                    hingeJoint2D.useMotor = true;
                    jointMotor.motorSpeed = minimumRetractSpeed * 1.5f;
                    hingeJoint2D.motor = jointMotor;
                    startedA = false;
                }
                else
                {

                }
            }
            else
            {
                if (!startedA)
                {
                    hingeJoint2D.useLimits = true;
                    hingeJoint2D.motor = jointMotor;
                    startedA = true;
                }
                else
                {

                }
            }
        }

        else if (characterPref == 4)
        {
            // Character 4: three arms on hingeJoint2D, hingeJoint2Darm2 and hingeJoint2Darm3 move
            // together. Each change goes to all three from the one struct, and there is no trick
            // or special input.
            if (jumpButton)
            {
                if (counter == 1)
                {
                    isPressed = true;
                }
                if (!started)
                {

                    if (isLanded)
                    {
                        rb2d.AddForce(jumpForce, ForceMode2D.Impulse);

                    }

                    isLanded = false;
                    started = true;
                    // All three joints get forwardSpeed because they share jointMotor; giving one
                    // arm a different speed would need a separate struct.
                    if (!isOnRim)
                    {
                        hingeJoint2D.useLimits = true;
                        hingeJoint2D.useMotor = true;
                        hingeJoint2Darm2.useLimits = true;
                        hingeJoint2Darm2.useMotor = true;
                        hingeJoint2Darm3.useLimits = true;
                        hingeJoint2Darm3.useMotor = true;
                        jointMotor.motorSpeed = forwardSpeed;
                        hingeJoint2D.motor = jointMotor;
                        hingeJoint2Darm2.motor = jointMotor;
                        hingeJoint2Darm3.motor = jointMotor;



                    }

                    readyToShoot = true;
                    ballTimer = 0;
                }
            }

            else
            {
                if (started)
                {
                    // A release counts once for all three arms, since counter is one value.
                    if (jointIsNull == false)
                    { counter = counter + 1; }

                    if (!isOnRim)
                    {
                        // The first counted release returns all three at minimumRetractSpeed,
                        // later ones at retractSpeed.
                        if (counter == 1)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            hingeJoint2Darm2.useLimits = true;
                            hingeJoint2Darm2.useMotor = true;
                            hingeJoint2Darm3.useLimits = true;
                            hingeJoint2Darm3.useMotor = true;
                            jointMotor.motorSpeed = minimumRetractSpeed;
                            hingeJoint2D.motor = jointMotor;
                            hingeJoint2Darm2.motor = jointMotor;
                            hingeJoint2Darm3.motor = jointMotor;
                        }
                        else
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            hingeJoint2Darm2.useLimits = true;
                            hingeJoint2Darm2.useMotor = true;
                            hingeJoint2Darm3.useLimits = true;
                            hingeJoint2Darm3.useMotor = true;
                            jointMotor.motorSpeed = retractSpeed;
                            hingeJoint2D.motor = jointMotor;
                            hingeJoint2Darm2.motor = jointMotor;
                            hingeJoint2Darm3.motor = jointMotor;
                        }


                    }

                }

                if (readyToShoot)
                {
                    if (counter >= 2)
                    {
                        // Same throw timing as the single-arm branches; which arm holds the ball
                        // does not matter here.
                        ballTimer = ballTimer + Time.deltaTime;
                        if (ballTimer > balTime)
                        {
                            if (ball != null)
                            {
                                ball.GetComponent<Ball>().destroyJoint();
                                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                ball.GetComponent<Rigidbody2D>().AddForce(throwForce, ForceMode2D.Impulse);

                                for (int i = 0; i < numOfTrajectoryPoints; i++)
                                {
                                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                                }
                                isPressed = false;

                            }
                            readyToShoot = false;
                        }
                    }
                }

                started = false;

            }

            // Flip frees and spins all three joints at 1.3 times minimumRetractSpeed and gives
            // both visible arms the flipped sprite with swapped layers, so the first arm goes
            // behind and the second comes in front.
            if (flippedButton)
            {
                if (startedB)
                {
                    hingeJoint2D.useLimits = false;
                    hingeJoint2D.useMotor = true;
                    hingeJoint2Darm2.useLimits = false;
                    hingeJoint2Darm2.useMotor = true;
                    hingeJoint2Darm3.useLimits = false;
                    hingeJoint2Darm3.useMotor = true;
                    jointMotor.motorSpeed = minimumRetractSpeed * 1.3f;
                    hingeJoint2D.motor = jointMotor;
                    hingeJoint2Darm2.motor = jointMotor;
                    hingeJoint2Darm3.motor = jointMotor;
                    startedB = false;
                    gameObject.GetComponent<SpriteRenderer>().sprite = flippedSprite;
                    armRenderer.sprite = flippedArmSprite;
                    armRenderer2.sprite = flippedArmSprite;
                    armRenderer.sortingLayerName = "BackArm";
                    armRenderer2.sortingLayerName = "Arm";
                }
                else
                {

                }
            }
            else
            {
                // Release swaps the sprites and layers back and restores limits on all three
                // joints, which keep the flip speed until the next jump block writes one.
                if (!startedB)
                {
                    hingeJoint2D.useLimits = true;
                    hingeJoint2D.motor = jointMotor;
                    hingeJoint2Darm2.useLimits = true;
                    hingeJoint2Darm2.motor = jointMotor;
                    hingeJoint2Darm3.useLimits = true;
                    hingeJoint2Darm3.motor = jointMotor;
                    startedB = true;
                    gameObject.GetComponent<SpriteRenderer>().sprite = normalSprite;
                    armRenderer.sprite = normalArmSprite;
                    armRenderer2.sprite = normalArmSprite;
                    armRenderer.sortingLayerName = "Arm";
                    armRenderer2.sortingLayerName = "BackArm";

                }
                else
                {

                }
            }

        }

        else if (characterPref == 5)
        {
            // Character 5: two arms that pass the ball between them. The press swings only the arm
            // picked by switchHand, releases retract all three joints, and the angle checks after
            // the jump block move the ball from one arm to the other.
            if (jumpButton)
            {
                if (counter == 1)
                {
                    isPressed = true;
                }
                if (!started)
                {

                    if (isLanded)
                    {
                        // realcounter counts only presses that jumped, not airborne ones.
                        rb2d.AddForce(jumpForce, ForceMode2D.Impulse);
                        realcounter++;
                    }
                    Debug.Log("REAL_COUNTER:" + realcounter);
                    isLanded = false;
                    started = true;
                    if (!isOnRim)
                    {
                        // With no ball held, each press alternates arms. From the initial true,
                        // the first empty press flips switchHand to false and swings
                        // hingeJoint2Darm2, and the next swings hingeJoint2D. While a ball is held
                        // the arm chosen by the last pass is kept.
                        if (jointIsNull == true)
                        {
                            switchHand = !switchHand;

                        }

                        // Only the chosen arm's motor is set to forwardSpeed; the other keeps its
                        // previous setting.
                        if (switchHand)
                        {

                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = forwardSpeed;
                            hingeJoint2D.motor = jointMotor;


                        }
                        else if (!switchHand)
                        {

                            hingeJoint2Darm2.useLimits = true;
                            hingeJoint2Darm2.useMotor = true;
                            jointMotor.motorSpeed = forwardSpeed;
                            hingeJoint2Darm2.motor = jointMotor;


                        }

                    }


                    readyToShoot = true;
                    ballTimer = 0;
                }
            }

            else
            {
                if (started)
                {
                    // Counts the release with a ball attached. Passes set jointIsNull false here,
                    // so a pass also makes releases count.
                    if (jointIsNull == false)
                    { counter = counter + 1; }

                    if (!isOnRim)
                    {
                        // Release retracts all three joints together, whichever arm was swung.
                        if (counter == 1)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            hingeJoint2Darm2.useLimits = true;
                            hingeJoint2Darm2.useMotor = true;
                            hingeJoint2Darm3.useLimits = true;
                            hingeJoint2Darm3.useMotor = true;
                            jointMotor.motorSpeed = minimumRetractSpeed;
                            hingeJoint2D.motor = jointMotor;
                            hingeJoint2Darm2.motor = jointMotor;
                            hingeJoint2Darm3.motor = jointMotor;

                        }
                        else
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            hingeJoint2Darm2.useLimits = true;
                            hingeJoint2Darm2.useMotor = true;
                            hingeJoint2Darm3.useLimits = true;
                            hingeJoint2Darm3.useMotor = true;
                            jointMotor.motorSpeed = retractSpeed;
                            hingeJoint2D.motor = jointMotor;
                            hingeJoint2Darm2.motor = jointMotor;
                            hingeJoint2Darm3.motor = jointMotor;
                        }


                    }

                }

                if (readyToShoot)
                {
                    if (counter >= 2)
                    {
                        ballTimer = ballTimer + Time.deltaTime;
                        if (ballTimer > balTime)
                        {
                            // The hand flags are cleared and timesSwitched reset so the pass
                            // checks below cannot act on the thrown ball, and the next hold starts
                            // with a pass count of 0.
                            if (ball != null)
                            {
                                arm1hasball = false;
                                arm2hasball = false;

                                ball.GetComponent<Ball>().destroyJoint();
                                ball.GetComponent<Ball>().timesSwitched = 0;
                                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                ball.GetComponent<Rigidbody2D>().AddForce(throwForce, ForceMode2D.Impulse);

                                for (int i = 0; i < numOfTrajectoryPoints; i++)
                                {
                                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                                }
                                isPressed = false;

                            }
                            readyToShoot = false;
                        }
                    }
                }

                started = false;

            }

            // eulerAngles.z is reported from 0 to 360, so this re-arms a pass when either arm is
            // between 6 and 200 degrees. Angles from 5 to 6 and from 200 to 355 neither re-arm nor
            // count as rest.
            if ((arm.transform.eulerAngles.z > 6f && arm.transform.eulerAngles.z < 200) || (arm2.transform.eulerAngles.z > 6f && arm2.transform.eulerAngles.z < 200))
            {
                ready = true;
                Debug.Log("ReadyAngles");

            }

            // Rest zone within 5 degrees of zero either way: 3 and 358 both count, 7 does not.
            if (arm.transform.eulerAngles.z < 5f || arm.transform.eulerAngles.z > 355f)
            {
                // A pass needs this arm to hold the ball, ready set since the last pass, and fewer
                // than two passes so far. ball is dereferenced without a null check, so
                // arm1hasball must only be true while ball is set.
                if (arm1hasball == true)
                {
                    if (ready == true)
                    {

                        if (ball.GetComponent<Ball>().timesSwitched < 2)
                        {
                            // ready is cleared first so the same rest position cannot trigger
                            // another pass on the next step. switchHand false makes the next press
                            // swing the second arm, which now holds the ball.
                            ready = false;
                            switchHand = false;
                            Debug.Log("ARM1 witching");
                            arm1hasball = false;
                            ball.GetComponent<Ball>().switchArm("arm1");
                            arm2hasball = true;
                            // Marks the ball as held, so the next release is counted and the next
                            // press keeps switchHand instead of flipping it.
                            jointIsNull = false;
                            Debug.Log("Ready ARM 1: " + ready);
                        }

                    }
                }
            }
            // Mirror for the second arm: the ball goes back to the first arm, which the next press
            // will swing. Both checks run on the same step, but the first clears ready, so at most
            // one pass happens per step.
            if (arm2.transform.eulerAngles.z < 5f || arm2.transform.eulerAngles.z > 355f)
            {
                if (arm2hasball == true)
                {
                    if (ready == true)
                    {
                        if (ball.GetComponent<Ball>().timesSwitched < 2)
                        {
                            ready = false;
                            switchHand = true;
                            Debug.Log("ARM2 witching");
                            arm2hasball = false;
                            ball.GetComponent<Ball>().switchArm("arm2");
                            arm1hasball = true;
                            jointIsNull = false;
                            Debug.Log("Ready ARM 2: " + ready);

                        }
                    }
                }
            }

        }

        else if (characterPref == 6)
        {
            // Character 6: the jump drives all three joints. Flip and trick hide the usual arms
            // and show arm instead, moving a held ball to it through switchArm2.
            if (jumpButton)
            {
                if (counter == 1)
                {
                    isPressed = true;
                }
                if (!started)
                {

                    if (isLanded)
                    {
                        rb2d.AddForce(jumpForce, ForceMode2D.Impulse);
                        // Counts only jumps that applied the impulse; the log below runs on every
                        // press start.
                        realcounter++;
                    }
                    Debug.Log("REAL_COUNTER:" + realcounter);
                    isLanded = false;
                    started = true;
                    if (!isOnRim)
                    {
                        hingeJoint2D.useLimits = true;
                        hingeJoint2D.useMotor = true;
                        hingeJoint2Darm2.useLimits = true;
                        hingeJoint2Darm2.useMotor = true;
                        hingeJoint2Darm3.useLimits = true;
                        hingeJoint2Darm3.useMotor = true;
                        jointMotor.motorSpeed = forwardSpeed;
                        hingeJoint2D.motor = jointMotor;
                        hingeJoint2Darm2.motor = jointMotor;
                        hingeJoint2Darm3.motor = jointMotor;

                    }


                    readyToShoot = true;
                    ballTimer = 0;
                }
            }

            else
            {
                if (started)
                {
                    // Counted release with a ball held; after a throw here counter starts again
                    // from 0.
                    if (jointIsNull == false)
                    { counter = counter + 1; }

                    if (!isOnRim)
                    {
                        // First counted release: all three joints return at minimumRetractSpeed.
                        if (counter == 1)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            hingeJoint2Darm2.useLimits = true;
                            hingeJoint2Darm2.useMotor = true;
                            hingeJoint2Darm3.useLimits = true;
                            hingeJoint2Darm3.useMotor = true;
                            jointMotor.motorSpeed = minimumRetractSpeed;
                            hingeJoint2D.motor = jointMotor;
                            hingeJoint2Darm2.motor = jointMotor;
                            hingeJoint2Darm3.motor = jointMotor;
                        }
                        else
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            hingeJoint2Darm2.useLimits = true;
                            hingeJoint2Darm2.useMotor = true;
                            hingeJoint2Darm3.useLimits = true;
                            hingeJoint2Darm3.useMotor = true;
                            jointMotor.motorSpeed = retractSpeed;
                            hingeJoint2D.motor = jointMotor;
                            hingeJoint2Darm2.motor = jointMotor;
                            hingeJoint2Darm3.motor = jointMotor;
                        }


                    }

                }

                if (readyToShoot)
                {
                    if (counter >= 2)
                    {
                        ballTimer = ballTimer + Time.deltaTime;
                        if (ballTimer > balTime)
                        {
                            if (ball != null)
                            {
                                // This branch calls destroyJointOnShoot, resets counter to 0 and
                                // marks the hand empty itself. The next hold therefore needs two
                                // fresh counted releases before another throw.
                                ball.GetComponent<Ball>().destroyJointOnShoot();
                                counter = 0;

                                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                ball.GetComponent<Rigidbody2D>().AddForce(throwForce, ForceMode2D.Impulse);
                                jointIsNull = true;

                                for (int i = 0; i < numOfTrajectoryPoints; i++)
                                {
                                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                                }
                                isPressed = false;

                            }
                            readyToShoot = false;
                        }
                    }
                }

                started = false;

            }

            // Flip press: shows arm with the flipped sprite on "BackArm", enables armMagnet and
            // deactivates arm3. A held ball is passed to switchArm2 with "arm3" and drawn on the
            // "Ball" layer, and only hingeJoint2D is freed and spun, at 1.3 times
            // minimumRetractSpeed.
            if (flippedButton)
            {
                if (startedB)
                {
                    
                    arm.GetComponent<SpriteRenderer>().sprite = flippedArmSprite;
                    arm.GetComponent<SpriteRenderer>().sortingLayerName = "BackArm";
                    arm.GetComponent<SpriteRenderer>().enabled = true;
                    armMagnet.enabled = true;
                    // Deactivating arm3 also deactivates its children until the release path turns
                    // it back on.
                    arm3.SetActive(false);
                    if (!jointIsNull)
                    {
                        ball.GetComponent<Ball>().switchArm2("arm3");
                        ball.GetComponent<SpriteRenderer>().sortingLayerName = "Ball";
                    }
                    hingeJoint2D.useLimits = false;
                    hingeJoint2D.useMotor = true;
                    jointMotor.motorSpeed = minimumRetractSpeed * 1.3f;
                    hingeJoint2D.motor = jointMotor;
                    startedB = false;
                    gameObject.GetComponent<SpriteRenderer>().sprite = flippedSprite;
                    armRenderer.enabled = false;
                    armRenderer2.enabled = false;
                }
                else
                {
                    
                }
            }
            else
            {
                // Release reverses the press: arm hidden, magnet off, arm3 on, a held ball passed
                // to switchArm2 with "arm1" and drawn on "Ball2", limits back, and both usual
                // renderers shown with the normal sprite.
                if (!startedB)
                {
                    arm.GetComponent<SpriteRenderer>().enabled = false;
                    armMagnet.enabled = false;
                    arm3.SetActive(true);
                    if (!jointIsNull)
                    {
                        ball.GetComponent<Ball>().switchArm2("arm1");
                        ball.GetComponent<SpriteRenderer>().sortingLayerName = "Ball2";
                    }
                    hingeJoint2D.useLimits = true;
                    hingeJoint2D.motor = jointMotor;
                    startedB = true;
                    gameObject.GetComponent<SpriteRenderer>().sprite = normalSprite;
                    armRenderer.sprite = normalArmSprite;
                    armRenderer.sortingLayerName = "Arm";
                    armRenderer.enabled = true;
                    armRenderer2.enabled = true;

                }
                else
                {

                }
            }

            // Trick press: the same swap as the flip press, but it keeps the normal arm sprite on
            // "Arm", resets arm3's rotation, leaves the ball's layer alone, spins at 1.5 times and
            // hides only armRenderer.
            if (trickButton)
            {
                if (startedA)
                {
                    arm.GetComponent<SpriteRenderer>().sprite = normalArmSprite;
                    arm.GetComponent<SpriteRenderer>().sortingLayerName = "Arm";
                    arm.GetComponent<SpriteRenderer>().enabled = true;
                    armMagnet.enabled = true;
                    arm3.SetActive(false);
                    arm3.transform.rotation = Quaternion.identity;
                    if (!jointIsNull)
                    {
                        ball.GetComponent<Ball>().switchArm2("arm3");
                    }
                    hingeJoint2D.useLimits = false;
                    hingeJoint2D.useMotor = true;
                    jointMotor.motorSpeed = minimumRetractSpeed * 1.5f;
                    hingeJoint2D.motor = jointMotor;
                    startedA = false;
                    armRenderer.enabled = false;
                }
                else
                {
                    
                }
            }
            else
            {
                // Trick release restores limits, hides arm and its magnet, reactivates arm3 and
                // hands a held ball back through switchArm2 with "arm1". Sprites and layers are
                // left as they are.
                if (!startedA)
                {
                    hingeJoint2D.useLimits = true;
                    hingeJoint2D.motor = jointMotor;
                    startedA = true;
                    arm.GetComponent<SpriteRenderer>().enabled = false;
                    armMagnet.enabled = false;
                    arm3.SetActive(true);
                    if (!jointIsNull)
                    {
                        ball.GetComponent<Ball>().switchArm2("arm1");
                    }
                    armRenderer.enabled = true;
                    
                }
                else
                {

                }
            }
        }

        else if (characterPref == 7)
        {
            // Character 7: the jump drives hingeJoint2D and hingeJoint2Darm3 only. Flip and trick
            // work like character 6 but also switch arm's box collider and clear isOnRim on
            // release.
            if (jumpButton)
            {
                if (counter == 1)
                {
                    isPressed = true;
                }
                if (!started)
                {

                    if (isLanded)
                    {
                        rb2d.AddForce(jumpForce, ForceMode2D.Impulse);
                        realcounter++;
                    }
                    Debug.Log("REAL_COUNTER:" + realcounter);
                    isLanded = false;
                    started = true;
                    if (!isOnRim)
                    {
                        hingeJoint2D.useLimits = true;
                        hingeJoint2D.useMotor = true;
                        // hingeJoint2Darm2 is not driven by this branch; only the rim handling in
                        // the tail writes to it.
                        hingeJoint2Darm3.useLimits = true;
                        hingeJoint2Darm3.useMotor = true;
                        jointMotor.motorSpeed = forwardSpeed;
                        hingeJoint2Darm3.motor = jointMotor;
                        hingeJoint2D.motor = jointMotor;

                    }


                    readyToShoot = true;
                    ballTimer = 0;
                }
            }

            else
            {
                if (started)
                {
                    // Counted release while holding, as in the other branches.
                    if (jointIsNull == false)
                    { counter = counter + 1; }

                    if (!isOnRim)
                    {
                        if (counter == 1)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            hingeJoint2Darm3.useLimits = true;
                            hingeJoint2Darm3.useMotor = true;
                            jointMotor.motorSpeed = minimumRetractSpeed;
                            hingeJoint2D.motor = jointMotor;
                            hingeJoint2Darm3.motor = jointMotor;
                        }
                        else
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            hingeJoint2Darm3.useLimits = true;
                            hingeJoint2Darm3.useMotor = true;
                            jointMotor.motorSpeed = retractSpeed;
                            hingeJoint2D.motor = jointMotor;
                            hingeJoint2Darm3.motor = jointMotor;
                        }


                    }

                }

                if (readyToShoot)
                {
                    if (counter >= 2)
                    {
                        ballTimer = ballTimer + Time.deltaTime;
                        if (ballTimer > balTime)
                        {
                            if (ball != null)
                            {
                                // Unlike character 6, counter is not reset on this throw; only the
                                // hand is marked empty.
                                ball.GetComponent<Ball>().destroyJoint();
                                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                ball.GetComponent<Rigidbody2D>().AddForce(throwForce, ForceMode2D.Impulse);
                                jointIsNull = true;

                                for (int i = 0; i < numOfTrajectoryPoints; i++)
                                {
                                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                                }
                                isPressed = false;

                            }
                            readyToShoot = false;
                        }
                    }
                }

                started = false;

            }

            if (flippedButton)
            {
                if (startedB)
                {
                    // Besides the character 6 flip steps, arm's box collider is enabled and arm3's
                    // rotation is reset to identity while it is hidden.
                    arm.GetComponent<SpriteRenderer>().sprite = flippedArmSprite;
                    arm.GetComponent<SpriteRenderer>().sortingLayerName = "BackArm";
                    arm.GetComponent<SpriteRenderer>().enabled = true;
                    arm.GetComponent<BoxCollider2D>().enabled = true;
                    armMagnet.enabled = true;
                    arm3.SetActive(false);
                    arm3.transform.rotation = Quaternion.identity;
                    if (!jointIsNull)
                    {
                        ball.GetComponent<Ball>().switchArm2("arm3");
                        ball.GetComponent<SpriteRenderer>().sortingLayerName = "Ball";
                    }
                    hingeJoint2D.useLimits = false;
                    hingeJoint2D.useMotor = true;
                    jointMotor.motorSpeed = minimumRetractSpeed * 1.3f;
                    hingeJoint2D.motor = jointMotor;
                    startedB = false;
                    gameObject.GetComponent<SpriteRenderer>().sprite = flippedSprite;
                    armRenderer.enabled = false;
                    armRenderer2.enabled = false;
                }
                else
                {
                    
                }
            }
            else
            {

                if (!startedB)
                {

                    arm.GetComponent<SpriteRenderer>().enabled = false;
                    arm3.SetActive(true);
                    arm.GetComponent<BoxCollider2D>().enabled = false;
                    // isOnRim is cleared directly when arm's collider is switched off, so the next
                    // press drives the motors again without waiting for OnCollisionExitChild2D.
                    isOnRim = false;
                    armMagnet.enabled = false;
                    if (!jointIsNull)
                    {
                        ball.GetComponent<Ball>().switchArm2("arm1");
                        ball.GetComponent<SpriteRenderer>().sortingLayerName = "Ball2";
                    }
                    hingeJoint2D.useLimits = true;
                    hingeJoint2D.motor = jointMotor;
                    startedB = true;
                    gameObject.GetComponent<SpriteRenderer>().sprite = normalSprite;
                    armRenderer.sprite = normalArmSprite;
                    armRenderer.sortingLayerName = "Arm";
                    armRenderer.enabled = true;
                    armRenderer2.enabled = true;

                }
                else
                {

                }
            }

            // Trick press: as in character 6, plus enabling arm's box collider.
            if (trickButton)
            {
                if (startedA)
                {
                    arm.GetComponent<SpriteRenderer>().sprite = normalArmSprite;
                    arm.GetComponent<SpriteRenderer>().sortingLayerName = "Arm";
                    arm.GetComponent<SpriteRenderer>().enabled = true;
                    arm.GetComponent<BoxCollider2D>().enabled = true;
                    armMagnet.enabled = true;
                    arm3.SetActive(false);
                    arm3.transform.rotation = Quaternion.identity;
                    if (!jointIsNull)
                    {
                        ball.GetComponent<Ball>().switchArm2("arm3");
                    }
                    hingeJoint2D.useLimits = false;
                    hingeJoint2D.useMotor = true;
                    jointMotor.motorSpeed = minimumRetractSpeed * 1.5f;
                    hingeJoint2D.motor = jointMotor;
                    startedA = false;
                    armRenderer.enabled = false;
                }
                else
                {
                    
                }
            }
            else
            {
                if (!startedA)
                {
                    hingeJoint2D.useLimits = true;
                    hingeJoint2D.motor = jointMotor;
                    startedA = true;
                    arm.GetComponent<SpriteRenderer>().enabled = false;
                    arm.GetComponent<BoxCollider2D>().enabled = false;
                    // Same direct rim reset as the flip release, since the collider that may have
                    // touched the rim is switched off.
                    isOnRim = false;
                    armMagnet.enabled = false;
                    arm3.SetActive(true);
                    if (!jointIsNull)
                    {
                        ball.GetComponent<Ball>().switchArm2("arm1");
                    }
                    armRenderer.enabled = true;
                    
                }
                else
                {

                }
            }
        }




        // Low-throw preview. Since the throw zeroes the ball's velocity and then applies
        // lowThrowForce as an impulse, the start velocity is that force over the mass:
        // lowThrowForce (3, 6) on a mass of 2 gives (1.5, 3).
        if (isSpecialPressed)
        {
            dt = dt + Time.deltaTime;
            // Drawn only while a ball is attached, and recomputed each step from the ball's
            // current position so the curve follows the swinging arm.
            if (ball != null && jointIsNull == false)
            {

                Vector3 ballVelocity = Vector3.zero;
                ballVelocity = (Vector3)lowThrowForce;
                ballVelocity = ballVelocity / ball.GetComponent<Rigidbody2D>().mass;
                setTrajectoryPoints(ball.GetComponent<Transform>().position, ballVelocity);
                
            }


        }

        // Preview for throwForce. It runs after the low-throw preview and uses the same dots, so
        // if both flags are set this curve is the one shown.
        if (isPressed)
        {
            dt = dt + Time.deltaTime;
            if (ball != null && jointIsNull == false)
            {

                Vector3 ballVelocity = Vector3.zero;
                ballVelocity = (Vector3)throwForce;
                ballVelocity = ballVelocity / ball.GetComponent<Rigidbody2D>().mass;



                setTrajectoryPoints(ball.GetComponent<Transform>().position, ballVelocity);
            }

        }
        // On the rim, every step reassigns the struct and turns all three motors off, overriding
        // whatever the branch set this step. This runs for every character.
        if (isOnRim)
        {
            hingeJoint2D.motor = jointMotor;
            hingeJoint2D.useMotor = false;
            hingeJoint2Darm2.motor = jointMotor;
            hingeJoint2Darm2.useMotor = false;
            hingeJoint2Darm3.motor = jointMotor;
            hingeJoint2Darm3.useMotor = false;
        }

        // Computed after movement has run, so it takes effect on the next step: walking is blocked
        // while landed with a ball that has a FixedJoint2D.
        if (ball != null && ball.GetComponent<FixedJoint2D>() != null && isLanded)
        {
            cantMove = true;
        }
        else
        {
            cantMove = false;
        }

    }

    /// <summary>
    /// Keyboard counterpart of realInput: arrows move, Space jumps, Q is special for characters 0
    /// and 1, A is trick, E is flip and V resets arm3 for character 7. Input.GetKey reports held
    /// state directly, so no toggle methods are involved; the branch bodies otherwise follow
    /// realInput, so behaviour changes usually need making in both methods.
    /// </summary>
    private void pcInput()
    {
        // Movement rules as on mobile: left first, x speed capped at 3, and a landed body with no
        // arrow held is stopped.
        if (Input.GetKey(KeyCode.LeftArrow) && !cantMove)
        {

            rb2d.AddForce(-movementVelocity);
            if (rb2d.velocity.x <= -3)
            {
                rb2d.velocity = new Vector2(-3, rb2d.velocity.y);

            }

        }
        else if (Input.GetKey(KeyCode.RightArrow) && !cantMove)
        {
            rb2d.AddForce(movementVelocity);
            if (rb2d.velocity.x >= 3)
            {
                rb2d.velocity = new Vector2(3, rb2d.velocity.y);
            }

        }
        else if (isLanded)
        {
            rb2d.velocity = new Vector2(0, 0);
        }




        // Character 0 on the keyboard; Space is the jump input, edge-detected through started.
        if (characterPref == 0)
        {
            if (Input.GetKey(KeyCode.Space))
            {
                // Preview on a press after the first counted release, as on mobile.
                if (counter == 1)
                {
                    isPressed = true;
                }
                if (!started)
                {

                    if (isLanded)
                    {
                        rb2d.AddForce(jumpForce, ForceMode2D.Impulse);

                    }

                    isLanded = false;
                    started = true;
                    if (!isOnRim)
                    {
                        hingeJoint2D.useLimits = true;
                        hingeJoint2D.useMotor = true;
                        jointMotor.motorSpeed = forwardSpeed;
                        hingeJoint2D.motor = jointMotor;
                    }

                    readyToShoot = true;
                    ballTimer = 0;
                }


            }

            else
            {
                if (started)
                {
                    // Counted release while a ball is attached; counter 2 starts the throw timer
                    // below.
                    if (jointIsNull == false)
                    { counter = counter + 1; }

                    if (!isOnRim)
                    {
                        if (counter == 1)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = minimumRetractSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }
                        else
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = retractSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }


                    }

                }

                if (readyToShoot)
                {
                    if (counter >= 2)
                    {
                        // Throw after balTime of released steps once two releases are counted.
                        ballTimer = ballTimer + Time.deltaTime;
                        if (ballTimer > balTime)
                        {
                            if (ball != null)
                            {
                                ball.GetComponent<Ball>().destroyJoint();
                                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                ball.GetComponent<Rigidbody2D>().AddForce(throwForce, ForceMode2D.Impulse);

                                for (int i = 0; i < numOfTrajectoryPoints; i++)
                                {
                                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                                }
                                isPressed = false;

                            }
                            readyToShoot = false;
                        }
                    }
                }

                started = false;

            }

            // Q drives the special input. In this branch characterPref is 0, so the inner test
            // takes the else path and the arm swings forward with limits, as in the mobile
            // character 0 path.
            if (Input.GetKey(KeyCode.Q))
            {
                if (jointIsNull == false)
                {
                    isSpecialPressed = true;

                }
                if (!specialStarted)
                {

                    specialStarted = true;

                        if (!isOnRim)
                        {
                        if (characterPref == 1)
                        {
                            hingeJoint2D.useLimits = false;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = minimumRetractSpeed * 1.5f;
                            hingeJoint2D.motor = jointMotor;
                        }
                        else
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = forwardSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }

                    }

                        specialReadyToShoot = true;
                    ballTimer = 0;

                }




            }
            else
            {

                // Release edge for Q: counts a held-ball release, then picks the retract speed.
                if (specialStarted)
                {

                    if (jointIsNull == false)
                    { specialCounter = specialCounter + 1; }
                    if (!isOnRim)
                    {
                        // In this branch only the specialCounter paths are reached: slow return on
                        // the first counted release, fast after.
                        if (characterPref == 1)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.motor = jointMotor;
                        }
                        else if (specialCounter == 1)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = minimumRetractSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }
                        else
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = retractSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }


                    }

                }

                if (specialReadyToShoot)
                {
                    // A single counted special release starts the low-throw timer.
                    if (specialCounter >= 1)
                    {
                        ballTimer = ballTimer + Time.deltaTime;
                        if (ballTimer > balTime)
                        {
                            if (ball != null)
                            {
                                ball.GetComponent<Ball>().destroyJoint();
                                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                ball.GetComponent<Rigidbody2D>().AddForce(lowThrowForce, ForceMode2D.Impulse);

                                for (int i = 0; i < numOfTrajectoryPoints; i++)
                                {
                                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                                }
                                isSpecialPressed = false;

                            }
                            specialReadyToShoot = false;
                        }
                    }
                }

                specialStarted = false;

            }


            // A is the trick key, with the same startedA edge handling as on mobile.
            if (Input.GetKey(KeyCode.A))
            {
                if (startedA)
                {
                    hingeJoint2D.useLimits = false;
                    hingeJoint2D.useMotor = true;
                    jointMotor.motorSpeed = minimumRetractSpeed * 1.5f;
                    hingeJoint2D.motor = jointMotor;
                    startedA = false;
                }
                else
                {

                }
            }
            else
            {
                if (!startedA)
                {
                    hingeJoint2D.useLimits = true;
                    hingeJoint2D.motor = jointMotor;
                    startedA = true;
                }
                else
                {

                }
            }


        }
        else if (characterPref == 1)
        {
            // Character 1 on the keyboard: Space jump and A trick as in character 0, with the
            // free-spin special on Q.
            if (Input.GetKey(KeyCode.Space))
            {
                if (counter == 1)
                {
                    isPressed = true;
                }
                if (!started)
                {

                    if (isLanded)
                    {
                        rb2d.AddForce(jumpForce, ForceMode2D.Impulse);

                    }

                    isLanded = false;
                    started = true;
                    if (!isOnRim)
                    {
                        hingeJoint2D.useLimits = true;
                        hingeJoint2D.useMotor = true;
                        jointMotor.motorSpeed = forwardSpeed;
                        hingeJoint2D.motor = jointMotor;
                    }

                    readyToShoot = true;
                    ballTimer = 0;
                }
            }

            else
            {
                if (started)
                {
                    // Counted release with a ball attached.
                    if (jointIsNull == false)
                    { counter = counter + 1; }

                    if (!isOnRim)
                    {
                        if (counter == 1)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = minimumRetractSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }
                        else
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = retractSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }


                    }

                }

                if (readyToShoot)
                {
                    if (counter >= 2)
                    {
                        // Throw timer on released steps.
                        ballTimer = ballTimer + Time.deltaTime;
                        if (ballTimer > balTime)
                        {
                            if (ball != null)
                            {
                                ball.GetComponent<Ball>().destroyJoint();
                                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                ball.GetComponent<Rigidbody2D>().AddForce(throwForce, ForceMode2D.Impulse);

                                for (int i = 0; i < numOfTrajectoryPoints; i++)
                                {
                                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                                }
                                isPressed = false;

                            }
                            readyToShoot = false;
                        }
                    }
                }

                started = false;

            }

            // Q press for character 1; the low-throw preview is requested while a ball is
            // attached.
            if (Input.GetKey(KeyCode.Q))
            {
                if (jointIsNull == false)
                {
                    isSpecialPressed = true;

                }
                if (!specialStarted)
                {

                    
                    specialStarted = true;

                    if (!isOnRim)
                    {
                        // Here characterPref is 1, so the press frees and spins the joint as in
                        // the mobile character 1 path.
                        if (characterPref == 1)
                        {
                            hingeJoint2D.useLimits = false;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = minimumRetractSpeed * 1.5f;
                            hingeJoint2D.motor = jointMotor;
                        }
                        else
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = forwardSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }
                    }

                    specialReadyToShoot = true;
                    ballTimer = 0;
                }

            }
            else
            {

                if (specialStarted)
                {

                    if (jointIsNull == false)
                    { specialCounter = specialCounter + 1; }
                    if (!isOnRim)
                    {
                        // Release restores only the limits, keeping the spin speed, as on mobile.
                        if (characterPref == 1)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.motor = jointMotor;
                        }
                        else if (specialCounter == 1)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = minimumRetractSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }
                        else
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = retractSpeed;
                            hingeJoint2D.motor = jointMotor;

                        }

                    }

                }

                if (specialReadyToShoot)
                {
                    if (specialCounter >= 1)
                    {
                        // Low throw after balTime once one release is counted.
                        ballTimer = ballTimer + Time.deltaTime;
                        if (ballTimer > balTime)
                        {
                            if (ball != null)
                            {
                                ball.GetComponent<Ball>().destroyJoint();
                                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                ball.GetComponent<Rigidbody2D>().AddForce(lowThrowForce, ForceMode2D.Impulse);

                                for (int i = 0; i < numOfTrajectoryPoints; i++)
                                {
                                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                                }
                                isSpecialPressed = false;

                            }
                            specialReadyToShoot = false;
                        }
                    }
                }

                specialStarted = false;

            }


            // Trick edges; this is the last motor write in this branch.
            if (Input.GetKey(KeyCode.A))
            {
                if (startedA)
                {
                    hingeJoint2D.useLimits = false;
                    hingeJoint2D.useMotor = true;
                    jointMotor.motorSpeed = minimumRetractSpeed * 1.5f;
                    hingeJoint2D.motor = jointMotor;
                    startedA = false;
                }
                else
                {

                }
            }
            else
            {
                if (!startedA)
                {
                    hingeJoint2D.useLimits = true;
                    hingeJoint2D.motor = jointMotor;
                    startedA = true;
                }
                else
                {

                }
            }
        }

        else if (characterPref == 2)
        {
            // Character 2 on the keyboard: Space jump, E flip and A trick.
            if (Input.GetKey(KeyCode.Space))
            {
                if (counter == 1)
                {
                    isPressed = true;
                }
                if (!started)
                {

                    if (isLanded)
                    {
                        rb2d.AddForce(jumpForce, ForceMode2D.Impulse);

                    }

                    isLanded = false;
                    started = true;
                    if (!isOnRim)
                    {
                        hingeJoint2D.useLimits = true;
                        hingeJoint2D.useMotor = true;
                        jointMotor.motorSpeed = forwardSpeed;
                        hingeJoint2D.motor = jointMotor;
                    }

                    readyToShoot = true;
                    ballTimer = 0;
                }
            }

            else
            {
                if (started)
                {
                    // Counted release; counter decides retract speed and enables the throw.
                    if (jointIsNull == false)
                    { counter = counter + 1; }

                    if (!isOnRim)
                    {
                        if (counter == 1)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = minimumRetractSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }
                        else
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = retractSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }


                    }

                }

                if (readyToShoot)
                {
                    if (counter >= 2)
                    {
                        // Throw timer on released steps.
                        ballTimer = ballTimer + Time.deltaTime;
                        if (ballTimer > balTime)
                        {
                            if (ball != null)
                            {
                                ball.GetComponent<Ball>().destroyJoint();
                                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                ball.GetComponent<Rigidbody2D>().AddForce(throwForce, ForceMode2D.Impulse);

                                for (int i = 0; i < numOfTrajectoryPoints; i++)
                                {
                                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                                }
                                isPressed = false;

                            }
                            readyToShoot = false;
                        }
                    }
                }

                started = false;

            }

            // E is the flip key. This path also moves a referenced ball between the "Ball" and
            // "Ball2" sorting layers, checking for null first.
            if (Input.GetKey(KeyCode.E))
            {
                if (startedB)
                {
                    if (ball != null)
                    {
                        ball.GetComponent<SpriteRenderer>().sortingLayerName = "Ball";
                    }
                    hingeJoint2D.useLimits = false;
                    hingeJoint2D.useMotor = true;
                    jointMotor.motorSpeed = minimumRetractSpeed * 1.3f;
                    hingeJoint2D.motor = jointMotor;
                    startedB = false;
                    gameObject.GetComponent<SpriteRenderer>().sprite = flippedSprite;
                    armRenderer.sprite = flippedArmSprite;
                    armRenderer.sortingLayerName = "BackArm";
                }
                else
                {

                }
            }
            else
            {
                // Flip release: ball back on "Ball2", limits restored and sprites reset; the motor
                // keeps its last speed.
                if (!startedB)
                {
                    if (ball != null)
                    {
                        ball.GetComponent<SpriteRenderer>().sortingLayerName = "Ball2";
                    }
                    hingeJoint2D.useLimits = true;
                    hingeJoint2D.motor = jointMotor;
                    startedB = true;
                    gameObject.GetComponent<SpriteRenderer>().sprite = normalSprite;
                    armRenderer.sprite = normalArmSprite;
                    armRenderer.sortingLayerName = "Arm";

                }
                else
                {

                }
            }

            // Trick after flip, so the trick's speed wins on a step where both act.
            if (Input.GetKey(KeyCode.A))
            {
                if (startedA)
                {
                    hingeJoint2D.useLimits = false;
                    hingeJoint2D.useMotor = true;
                    jointMotor.motorSpeed = minimumRetractSpeed * 1.5f;
                    hingeJoint2D.motor = jointMotor;
                    startedA = false;
                }
                else
                {

                }
            }
            else
            {
                if (!startedA)
                {
                    hingeJoint2D.useLimits = true;
                    hingeJoint2D.motor = jointMotor;
                    startedA = true;
                }
                else
                {

                }
            }
        }

        else if (characterPref == 3)
        {
            // Character 3 on the keyboard: Space jump and A trick only.
            if (Input.GetKey(KeyCode.Space))
            {
                if (counter == 1)
                {
                    isPressed = true;
                }
                if (!started)
                {

                    if (isLanded)
                    {
                        rb2d.AddForce(jumpForce, ForceMode2D.Impulse);

                    }

                    isLanded = false;
                    started = true;
                    if (!isOnRim)
                    {
                        hingeJoint2D.useLimits = true;
                        hingeJoint2D.useMotor = true;
                        jointMotor.motorSpeed = forwardSpeed;
                        hingeJoint2D.motor = jointMotor;
                    }

                    readyToShoot = true;
                    ballTimer = 0;
                }
            }

            else
            {
                if (started)
                {
                    // Counted release while holding.
                    if (jointIsNull == false)
                    { counter = counter + 1; }

                    if (!isOnRim)
                    {
                        if (counter == 1)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = minimumRetractSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }
                        else
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = retractSpeed;
                            hingeJoint2D.motor = jointMotor;
                        }


                    }

                }

                if (readyToShoot)
                {
                    if (counter >= 2)
                    {
                        // Throw timer on released steps.
                        ballTimer = ballTimer + Time.deltaTime;
                        if (ballTimer > balTime)
                        {
                            if (ball != null)
                            {
                                ball.GetComponent<Ball>().destroyJoint();
                                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                ball.GetComponent<Rigidbody2D>().AddForce(throwForce, ForceMode2D.Impulse);

                                for (int i = 0; i < numOfTrajectoryPoints; i++)
                                {
                                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                                }
                                isPressed = false;

                            }
                            readyToShoot = false;
                        }
                    }
                }

                started = false;

            }


            // Trick edges for the single arm.
            if (Input.GetKey(KeyCode.A))
            {
                if (startedA)
                {
                    hingeJoint2D.useLimits = false;
                    hingeJoint2D.useMotor = true;
                    jointMotor.motorSpeed = minimumRetractSpeed * 1.5f;
                    hingeJoint2D.motor = jointMotor;
                    startedA = false;
                }
                else
                {

                }
            }
            else
            {
                if (!startedA)
                {
                    hingeJoint2D.useLimits = true;
                    hingeJoint2D.motor = jointMotor;
                    startedA = true;
                }
                else
                {

                }
            }
        }

        else if (characterPref == 4)
        {

            // Character 4 on the keyboard: Space drives all three joints and E flips; there is no
            // trick key.
            if (Input.GetKey(KeyCode.Space))
            {
                if (counter == 1)
                {
                    isPressed = true;
                }
                if (!started)
                {

                    if (isLanded)
                    {
                        rb2d.AddForce(jumpForce, ForceMode2D.Impulse);

                    }

                    isLanded = false;
                    started = true;
                    if (!isOnRim)
                    {
                        hingeJoint2D.useLimits = true;
                        hingeJoint2D.useMotor = true;
                        hingeJoint2Darm2.useLimits = true;
                        hingeJoint2Darm2.useMotor = true;
                        hingeJoint2Darm3.useLimits = true;
                        hingeJoint2Darm3.useMotor = true;
                        jointMotor.motorSpeed = forwardSpeed;
                        hingeJoint2D.motor = jointMotor;
                        hingeJoint2Darm2.motor = jointMotor;
                        hingeJoint2Darm3.motor = jointMotor;

                    }

                    readyToShoot = true;
                    ballTimer = 0;
                }
            }

            else
            {
                if (started)
                {
                    // One release counts for all three arms.
                    if (jointIsNull == false)
                    { counter = counter + 1; }

                    if (!isOnRim)
                    {
                        if (counter == 1)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            hingeJoint2Darm2.useLimits = true;
                            hingeJoint2Darm2.useMotor = true;
                            hingeJoint2Darm3.useLimits = true;
                            hingeJoint2Darm3.useMotor = true;
                            jointMotor.motorSpeed = minimumRetractSpeed;
                            hingeJoint2D.motor = jointMotor;
                            hingeJoint2Darm2.motor = jointMotor;
                            hingeJoint2Darm3.motor = jointMotor;
                        }
                        else
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            hingeJoint2Darm2.useLimits = true;
                            hingeJoint2Darm2.useMotor = true;
                            hingeJoint2Darm3.useLimits = true;
                            hingeJoint2Darm3.useMotor = true;
                            jointMotor.motorSpeed = retractSpeed;
                            hingeJoint2D.motor = jointMotor;
                            hingeJoint2Darm2.motor = jointMotor;
                            hingeJoint2Darm3.motor = jointMotor;
                        }


                    }

                }

                if (readyToShoot)
                {
                    if (counter >= 2)
                    {
                        // Throw timer, as in the single-arm branches.
                        ballTimer = ballTimer + Time.deltaTime;
                        if (ballTimer > balTime)
                        {
                            if (ball != null)
                            {
                                ball.GetComponent<Ball>().destroyJoint();
                                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                ball.GetComponent<Rigidbody2D>().AddForce(throwForce, ForceMode2D.Impulse);

                                for (int i = 0; i < numOfTrajectoryPoints; i++)
                                {
                                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                                }
                                isPressed = false;

                            }
                            readyToShoot = false;
                        }
                    }
                }

                started = false;

            }

            // Flip frees and spins all three joints and swaps both arm sprites and layers.
            if (Input.GetKey(KeyCode.E))
            {
                if (startedB)
                {
                    hingeJoint2D.useLimits = false;
                    hingeJoint2D.useMotor = true;
                    hingeJoint2Darm2.useLimits = false;
                    hingeJoint2Darm2.useMotor = true;
                    hingeJoint2Darm3.useLimits = false;
                    hingeJoint2Darm3.useMotor = true;
                    jointMotor.motorSpeed = minimumRetractSpeed * 1.3f;
                    hingeJoint2D.motor = jointMotor;
                    hingeJoint2Darm2.motor = jointMotor;
                    hingeJoint2Darm3.motor = jointMotor;
                    startedB = false;
                    gameObject.GetComponent<SpriteRenderer>().sprite = flippedSprite;
                    armRenderer.sprite = flippedArmSprite;
                    armRenderer2.sprite = flippedArmSprite;
                    armRenderer.sortingLayerName = "BackArm";
                    armRenderer2.sortingLayerName = "Arm";
                }
                else
                {

                }
            }
            else
            {
                // Release restores limits on all three joints and swaps sprites and layers back.
                if (!startedB)
                {
                    hingeJoint2D.useLimits = true;
                    hingeJoint2D.motor = jointMotor;
                    hingeJoint2Darm2.useLimits = true;
                    hingeJoint2Darm2.motor = jointMotor;
                    hingeJoint2Darm3.useLimits = true;
                    hingeJoint2Darm3.motor = jointMotor;
                    startedB = true;
                    gameObject.GetComponent<SpriteRenderer>().sprite = normalSprite;
                    armRenderer.sprite = normalArmSprite;
                    armRenderer2.sprite = normalArmSprite;
                    armRenderer.sortingLayerName = "Arm";
                    armRenderer2.sortingLayerName = "BackArm";

                }
                else
                {

                }
            }

        }

        else if (characterPref == 5)
        {
            // Character 5 on the keyboard: arm alternation and passing as on mobile.
            if (Input.GetKey(KeyCode.Space))
            {
                if (counter == 1)
                {
                    isPressed = true;
                }
                if (!started)
                {

                    if (isLanded)
                    {
                        rb2d.AddForce(jumpForce, ForceMode2D.Impulse);
                        realcounter++;



                    }
                    Debug.Log("REAL_COUNTER:" + realcounter);
                    isLanded = false;
                    started = true;
                    if (!isOnRim)
                    {
                        // With no ball held, each press flips switchHand and so alternates which
                        // arm swings.
                        if (jointIsNull == true)
                        {
                            switchHand = !switchHand;

                        }

                        if (switchHand)
                        {

                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            jointMotor.motorSpeed = forwardSpeed;
                            hingeJoint2D.motor = jointMotor;


                        }
                        else if (!switchHand)
                        {

                            hingeJoint2Darm2.useLimits = true;
                            hingeJoint2Darm2.useMotor = true;
                            jointMotor.motorSpeed = forwardSpeed;
                            hingeJoint2Darm2.motor = jointMotor;


                        }

                    }

                    readyToShoot = true;
                    ballTimer = 0;
                }
            }

            else
            {
                if (started)
                {
                    // Passes set jointIsNull false, so a release after a pass is counted.
                    if (jointIsNull == false)
                    { counter = counter + 1; }

                    if (!isOnRim)
                    {
                        if (counter == 1)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            hingeJoint2Darm2.useLimits = true;
                            hingeJoint2Darm2.useMotor = true;
                            hingeJoint2Darm3.useLimits = true;
                            hingeJoint2Darm3.useMotor = true;
                            jointMotor.motorSpeed = minimumRetractSpeed;
                            hingeJoint2D.motor = jointMotor;
                            hingeJoint2Darm2.motor = jointMotor;
                            hingeJoint2Darm3.motor = jointMotor;
                        }
                        else
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            hingeJoint2Darm2.useLimits = true;
                            hingeJoint2Darm2.useMotor = true;
                            hingeJoint2Darm3.useLimits = true;
                            hingeJoint2Darm3.useMotor = true;
                            jointMotor.motorSpeed = retractSpeed;
                            hingeJoint2D.motor = jointMotor;
                            hingeJoint2Darm2.motor = jointMotor;
                            hingeJoint2Darm3.motor = jointMotor;
                        }


                    }

                }

                if (readyToShoot)
                {
                    if (counter >= 2)
                    {
                        ballTimer = ballTimer + Time.deltaTime;
                        if (ballTimer > balTime)
                        {
                            if (ball != null)
                            {
                                // Clears the hand flags and pass count so the pass checks stop
                                // acting on the thrown ball.
                                arm1hasball = false;
                                arm2hasball = false;

                                ball.GetComponent<Ball>().destroyJoint();
                                ball.GetComponent<Ball>().timesSwitched = 0;
                                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                ball.GetComponent<Rigidbody2D>().AddForce(throwForce, ForceMode2D.Impulse);

                                for (int i = 0; i < numOfTrajectoryPoints; i++)
                                {
                                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                                }
                                isPressed = false;

                            }
                            readyToShoot = false;
                        }
                    }
                }

                started = false;

            }

            // Either arm between 6 and 200 degrees re-arms the pass gate.
            if ((arm.transform.eulerAngles.z > 6f && arm.transform.eulerAngles.z < 200) || (arm2.transform.eulerAngles.z > 6f && arm2.transform.eulerAngles.z < 200))
            {
                ready = true;
                Debug.Log("ReadyAngles");

            }

            // First arm at rest within 5 degrees of zero may hand the ball to the second arm.
            if (arm.transform.eulerAngles.z < 5f || arm.transform.eulerAngles.z > 355f)
            {
                if (arm1hasball == true)
                {
                    if (ready == true)
                    {

                        // At most two passes per hold, since timesSwitched is only reset on a
                        // throw or rim contact here.
                        if (ball.GetComponent<Ball>().timesSwitched < 2)
                        {
                            ready = false;
                            switchHand = false;
                            Debug.Log("ARM1 witching");
                            arm1hasball = false;
                            ball.GetComponent<Ball>().switchArm("arm1");
                            arm2hasball = true;
                            jointIsNull = false;
                            Debug.Log("Ready ARM 1: " + ready);
                        }

                    }
                }
            }
            // Second arm at rest hands the ball back; ready was already cleared if the first check
            // passed this step.
            if (arm2.transform.eulerAngles.z < 5f || arm2.transform.eulerAngles.z > 355f)
            {
                if (arm2hasball == true)
                {
                    if (ready == true)
                    {
                        if (ball.GetComponent<Ball>().timesSwitched < 2)
                        {
                            ready = false;
                            switchHand = true;
                            Debug.Log("ARM2 witching");
                            arm2hasball = false;
                            ball.GetComponent<Ball>().switchArm("arm2");
                            arm1hasball = true;
                            jointIsNull = false;
                            Debug.Log("Ready ARM 2: " + ready);

                        }
                    }
                }
            }

        }
        else if (characterPref == 6)
        {
            // Character 6 on the keyboard: Space drives three joints, E and A swap to the
            // alternate arm.
            if (Input.GetKey(KeyCode.Space))
            {
                if (counter == 1)
                {
                    isPressed = true;
                }
                if (!started)
                {

                    if (isLanded)
                    {
                        rb2d.AddForce(jumpForce, ForceMode2D.Impulse);
                        realcounter++;

                    }
                    Debug.Log("REAL_COUNTER:" + realcounter);
                    isLanded = false;
                    started = true;
                    if (!isOnRim)
                    {
                        hingeJoint2D.useLimits = true;
                        hingeJoint2D.useMotor = true;
                        hingeJoint2Darm2.useLimits = true;
                        hingeJoint2Darm2.useMotor = true;
                        hingeJoint2Darm3.useLimits = true;
                        hingeJoint2Darm3.useMotor = true;
                        jointMotor.motorSpeed = forwardSpeed;
                        hingeJoint2D.motor = jointMotor;
                        hingeJoint2Darm2.motor = jointMotor;
                        hingeJoint2Darm3.motor = jointMotor;

                    }


                    readyToShoot = true;
                    ballTimer = 0;
                }
            }

            else
            {
                if (started)
                {
                    // Counted release; counter is reset to 0 by this branch's throw.
                    if (jointIsNull == false)
                    { counter = counter + 1; }

                    if (!isOnRim)
                    {
                        if (counter == 1)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            hingeJoint2Darm2.useLimits = true;
                            hingeJoint2Darm2.useMotor = true;
                            hingeJoint2Darm3.useLimits = true;
                            hingeJoint2Darm3.useMotor = true;
                            jointMotor.motorSpeed = minimumRetractSpeed;
                            hingeJoint2D.motor = jointMotor;
                            hingeJoint2Darm2.motor = jointMotor;
                            hingeJoint2Darm3.motor = jointMotor;
                        }
                        else
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            hingeJoint2Darm2.useLimits = true;
                            hingeJoint2Darm2.useMotor = true;
                            hingeJoint2Darm3.useLimits = true;
                            hingeJoint2Darm3.useMotor = true;
                            jointMotor.motorSpeed = retractSpeed;
                            hingeJoint2D.motor = jointMotor;
                            hingeJoint2Darm2.motor = jointMotor;
                            hingeJoint2Darm3.motor = jointMotor;
                        }


                    }

                }

                if (readyToShoot)
                {
                    if (counter >= 2)
                    {
                        ballTimer = ballTimer + Time.deltaTime;
                        if (ballTimer > balTime)
                        {
                            if (ball != null)
                            {
                                // Resets counter and marks the hand empty, as in the mobile
                                // character 6 path.
                                ball.GetComponent<Ball>().destroyJointOnShoot();
                                counter = 0;

                                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                ball.GetComponent<Rigidbody2D>().AddForce(throwForce, ForceMode2D.Impulse);
                                jointIsNull = true;

                                for (int i = 0; i < numOfTrajectoryPoints; i++)
                                {
                                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                                }
                                isPressed = false;

                            }
                            readyToShoot = false;
                        }
                    }
                }

                started = false;

            }

            // E flip press: shows arm behind the body, hides arm3 and passes a held ball to
            // switchArm2 with "arm3".
            if (Input.GetKey(KeyCode.E))
            {
                if (startedB)
                {
                  
                    arm.GetComponent<SpriteRenderer>().sprite = flippedArmSprite;
                    arm.GetComponent<SpriteRenderer>().sortingLayerName = "BackArm";
                    arm.GetComponent<SpriteRenderer>().enabled = true;
                    armMagnet.enabled = true;
                    arm3.SetActive(false);
                    if (!jointIsNull)
                    {
                        ball.GetComponent<Ball>().switchArm2("arm3");
                        ball.GetComponent<SpriteRenderer>().sortingLayerName = "Ball";
                    }
                    hingeJoint2D.useLimits = false;
                    hingeJoint2D.useMotor = true;
                    jointMotor.motorSpeed = minimumRetractSpeed * 1.3f;
                    hingeJoint2D.motor = jointMotor;
                    startedB = false;
                    gameObject.GetComponent<SpriteRenderer>().sprite = flippedSprite;
                    armRenderer.enabled = false;
                    armRenderer2.enabled = false;
                }
                else
                {
                    
                }
            }
            else
            {
                // E release: arm3 back, a held ball passed to switchArm2 with "arm1", sprites and
                // renderers restored.
                if (!startedB)
                {
                    arm.GetComponent<SpriteRenderer>().enabled = false;
                    armMagnet.enabled = false;
                    arm3.SetActive(true);
                    if (!jointIsNull)
                    {
                        ball.GetComponent<Ball>().switchArm2("arm1");
                        ball.GetComponent<SpriteRenderer>().sortingLayerName = "Ball2";
                    }
                    hingeJoint2D.useLimits = true;
                    hingeJoint2D.motor = jointMotor;
                    startedB = true;
                    gameObject.GetComponent<SpriteRenderer>().sprite = normalSprite;
                    armRenderer.sprite = normalArmSprite;
                    armRenderer.sortingLayerName = "Arm";
                    armRenderer.enabled = true;
                    armRenderer2.enabled = true;

                }
                else
                {

                }
            }

            // A trick press: alternate arm on "Arm" with arm3's rotation reset, spun at 1.5 times.
            if (Input.GetKey(KeyCode.A))
            {
                if (startedA)
                {
                    arm.GetComponent<SpriteRenderer>().sprite = normalArmSprite;
                    arm.GetComponent<SpriteRenderer>().sortingLayerName = "Arm";
                    arm.GetComponent<SpriteRenderer>().enabled = true;
                    armMagnet.enabled = true;
                    arm3.SetActive(false);
                    arm3.transform.rotation = Quaternion.identity;
                    if (!jointIsNull)
                    {
                        ball.GetComponent<Ball>().switchArm2("arm3");
                    }
                    hingeJoint2D.useLimits = false;
                    hingeJoint2D.useMotor = true;
                    jointMotor.motorSpeed = minimumRetractSpeed * 1.5f;
                    hingeJoint2D.motor = jointMotor;
                    startedA = false;
                    armRenderer.enabled = false;
                }
                else
                {
                    
                }
            }
            else
            {
                // A release: limits restored and arm3 reactivated; sprites and layers unchanged.
                if (!startedA)
                {
                    hingeJoint2D.useLimits = true;
                    hingeJoint2D.motor = jointMotor;
                    startedA = true;
                    arm.GetComponent<SpriteRenderer>().enabled = false;
                    armMagnet.enabled = false;
                    arm3.SetActive(true);
                    if (!jointIsNull)
                    {
                        ball.GetComponent<Ball>().switchArm2("arm1");
                    }
                    armRenderer.enabled = true;
                    
                }
                else
                {

                }
            }
        }

        else if (characterPref == 7)
        {
            // Character 7 on the keyboard: Space drives hingeJoint2D and hingeJoint2Darm3, and E,
            // A and V act on the alternate arm.
            if (Input.GetKey(KeyCode.Space))
            {
                if (counter == 1)
                {
                    isPressed = true;
                }
                if (!started)
                {

                    if (isLanded)
                    {
                        rb2d.AddForce(jumpForce, ForceMode2D.Impulse);
                        realcounter++;
                    }
                    Debug.Log("REAL_COUNTER:" + realcounter);
                    isLanded = false;
                    started = true;
                    if (!isOnRim)
                    {
                        hingeJoint2D.useLimits = true;
                        hingeJoint2D.useMotor = true;
                        hingeJoint2Darm3.useLimits = true;
                        hingeJoint2Darm3.useMotor = true;
                        jointMotor.motorSpeed = forwardSpeed;
                        hingeJoint2Darm3.motor = jointMotor;
                        hingeJoint2D.motor = jointMotor;

                    }


                    readyToShoot = true;
                    ballTimer = 0;
                }
            }

            else
            {
                if (started)
                {
                    // Counted release while holding.
                    if (jointIsNull == false)
                    { counter = counter + 1; }

                    if (!isOnRim)
                    {
                        if (counter == 1)
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            hingeJoint2Darm3.useLimits = true;
                            hingeJoint2Darm3.useMotor = true;
                            jointMotor.motorSpeed = minimumRetractSpeed;
                            hingeJoint2D.motor = jointMotor;
                            hingeJoint2Darm3.motor = jointMotor;
                        }
                        else
                        {
                            hingeJoint2D.useLimits = true;
                            hingeJoint2D.useMotor = true;
                            hingeJoint2Darm3.useLimits = true;
                            hingeJoint2Darm3.useMotor = true;
                            jointMotor.motorSpeed = retractSpeed;
                            hingeJoint2D.motor = jointMotor;
                            hingeJoint2Darm3.motor = jointMotor;
                        }


                    }

                }

                if (readyToShoot)
                {
                    if (counter >= 2)
                    {
                        ballTimer = ballTimer + Time.deltaTime;
                        // Throw timer; this branch marks the hand empty on the throw but leaves
                        // counter as it is.
                        if (ballTimer > balTime)
                        {
                            if (ball != null)
                            {
                                ball.GetComponent<Ball>().destroyJoint();
                                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                                ball.GetComponent<Rigidbody2D>().AddForce(throwForce, ForceMode2D.Impulse);
                                jointIsNull = true;

                                for (int i = 0; i < numOfTrajectoryPoints; i++)
                                {
                                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                                }
                                isPressed = false;

                            }
                            readyToShoot = false;
                        }
                    }
                }

                started = false;

            }
            // V snaps arm3 back to identity rotation without touching any other state. GetKeyDown
            // reports only the frame of the press.
            if (Input.GetKeyDown(KeyCode.V))
            {
                arm3.transform.rotation = Quaternion.identity;
            }

            // E flip press as in mobile character 7, enabling arm's collider.
            if (Input.GetKey(KeyCode.E))
            {
                if (startedB)
                {
                    arm.GetComponent<SpriteRenderer>().sprite = flippedArmSprite;
                    arm.GetComponent<SpriteRenderer>().sortingLayerName = "BackArm";
                    arm.GetComponent<SpriteRenderer>().enabled = true;
                    arm.GetComponent<BoxCollider2D>().enabled = true;
                    armMagnet.enabled = true;
                    arm3.SetActive(false);
                    arm3.transform.rotation = Quaternion.identity;
                    if (!jointIsNull)
                    {
                        ball.GetComponent<Ball>().switchArm2("arm3");
                        ball.GetComponent<SpriteRenderer>().sortingLayerName = "Ball";
                    }
                    hingeJoint2D.useLimits = false;
                    hingeJoint2D.useMotor = true;
                    jointMotor.motorSpeed = minimumRetractSpeed * 1.3f;
                    hingeJoint2D.motor = jointMotor;
                    startedB = false;
                    gameObject.GetComponent<SpriteRenderer>().sprite = flippedSprite;
                    armRenderer.enabled = false;
                    armRenderer2.enabled = false;
                }
                else
                {
                    
                }
            }
            else
            {
                
                // E release also clears isOnRim directly, because arm's collider is switched off.
                if (!startedB)
                {
                    arm.GetComponent<SpriteRenderer>().enabled = false;
                    arm3.SetActive(true);
                    arm.GetComponent<BoxCollider2D>().enabled = false;
                    isOnRim = false;
                    armMagnet.enabled = false;
                    if (!jointIsNull)
                    {
                        ball.GetComponent<Ball>().switchArm2("arm1");
                        ball.GetComponent<SpriteRenderer>().sortingLayerName = "Ball2";
                    }
                    hingeJoint2D.useLimits = true;
                    hingeJoint2D.motor = jointMotor;
                    startedB = true;
                    gameObject.GetComponent<SpriteRenderer>().sprite = normalSprite;
                    armRenderer.sprite = normalArmSprite;
                    armRenderer.sortingLayerName = "Arm";
                    armRenderer.enabled = true;
                    armRenderer2.enabled = true;
                }
                else
                {

                }
            }

            // A trick press, enabling arm's collider and resetting arm3's rotation.
            if (Input.GetKey(KeyCode.A))
            {
                if (startedA)
                {
                    arm.GetComponent<SpriteRenderer>().sprite = normalArmSprite;
                    arm.GetComponent<SpriteRenderer>().sortingLayerName = "Arm";
                    arm.GetComponent<SpriteRenderer>().enabled = true;
                    arm.GetComponent<BoxCollider2D>().enabled = true;
                    armMagnet.enabled = true;
                    arm3.SetActive(false);
                    arm3.transform.rotation = Quaternion.identity;
                    if (!jointIsNull)
                    {
                        ball.GetComponent<Ball>().switchArm2("arm3");
                    }
                    hingeJoint2D.useLimits = false;
                    hingeJoint2D.useMotor = true;
                    jointMotor.motorSpeed = minimumRetractSpeed * 1.5f;
                    hingeJoint2D.motor = jointMotor;
                    startedA = false;
                    armRenderer.enabled = false;
                }
                else
                {

                }
            }
            else
            {
                // A release, with the same direct isOnRim reset as the flip release.
                if (!startedA)
                {
                    hingeJoint2D.useLimits = true;
                    hingeJoint2D.motor = jointMotor;
                    startedA = true;
                    arm.GetComponent<SpriteRenderer>().enabled = false;
                    arm.GetComponent<BoxCollider2D>().enabled = false;
                    isOnRim = false;
                    armMagnet.enabled = false;
                    arm3.SetActive(true);
                    if (!jointIsNull)
                    {
                        ball.GetComponent<Ball>().switchArm2("arm1");
                    }
                    armRenderer.enabled = true;
                }
                else
                {

                }
            }
        }


        // Low-throw preview, with start velocity lowThrowForce over the ball's mass.
        if (isSpecialPressed)
        {
            dt = dt + Time.deltaTime;
            if (ball != null && jointIsNull == false)
            {

                Vector3 ballVelocity = Vector3.zero;
                ballVelocity = (Vector3)lowThrowForce;
                ballVelocity = ballVelocity / ball.GetComponent<Rigidbody2D>().mass;
                setTrajectoryPoints(ball.GetComponent<Transform>().position, ballVelocity);

            }


        }
        // Normal preview drawn after the low one, so it wins if both are set.
        if (isPressed)
        {
            dt = dt + Time.deltaTime;
            if (ball != null && jointIsNull == false)
            {

                Vector3 ballVelocity = Vector3.zero;
                ballVelocity = (Vector3)throwForce;
                ballVelocity = ballVelocity / ball.GetComponent<Rigidbody2D>().mass;



                setTrajectoryPoints(ball.GetComponent<Transform>().position, ballVelocity);
            }

        }
        // Rim hold-off for all three motors, every step, for every character.
        if (isOnRim)
        {
            hingeJoint2D.motor = jointMotor;
            hingeJoint2D.useMotor = false;
            hingeJoint2Darm2.motor = jointMotor;
            hingeJoint2Darm2.useMotor = false;
            hingeJoint2Darm3.motor = jointMotor;
            hingeJoint2Darm3.useMotor = false;
        }

        // cantMove for the next step: landed while the ball has a FixedJoint2D.
        if (ball != null && ball.GetComponent<FixedJoint2D>() != null && isLanded)
        {
            cantMove = true;
        }
        else
        {
            cantMove = false;
        }

    }

    /// <summary>
    /// Unity calls this when this body's collider touches another. Only colliders tagged "floor"
    /// count as landing, and nothing here clears isLanded; every jump press start does that.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {

        if (col.collider.tag == "floor")
        {

            isLanded = true;
            justLanded = true;
        }

    }





    /// <summary>
    /// Rim contact sets isOnRim, calls destroyJoint on a held ball, clears both hand flags, resets
    /// its pass count and hides the preview. Walking and the press edges keep working; only the arm
    /// motors are held off.
    /// </summary>
    public void OnCollisionEnterChild2D(Collision2D col)
    {

        // This name is not a Unity message, so it runs only when other code passes it a collision.
        // Only colliders tagged "rim" are handled.
        if (col.collider.tag == "rim")
        {
            // Set before the ball check, so the step tail holds the motors off even with no ball
            // referenced.
            isOnRim = true;
            // readyToShoot, counter and isSpecialPressed are not changed here.
            if (ball != null)
            {
                arm1hasball = false;
                arm2hasball = false;
                ball.GetComponent<Ball>().destroyJoint();
                ball.GetComponent<Ball>().timesSwitched = 0;
                for (int i = 0; i < numOfTrajectoryPoints; i++)
                {
                    trajectoryPoints[i].GetComponent<Renderer>().enabled = false;
                }
                isPressed = false;
            }
            Debug.Log("Entering rim");
        }

    }

    /// <summary>
    /// Also called explicitly by other code. It clears isOnRim and restarts all three motors at a
    /// quarter of minimumRetractSpeed (200 becomes 50), leaving joint limits as they were.
    /// </summary>
    public void OnCollisionExitChild2D(Collision2D col)
    {
        if (col.collider.tag == "rim")
        {
            isOnRim = false;
            hingeJoint2D.useMotor = true;
            jointMotor.motorSpeed = minimumRetractSpeed / 4f;
            hingeJoint2D.motor = jointMotor;
            hingeJoint2Darm2.useMotor = true;
            hingeJoint2Darm2.motor = jointMotor;
            hingeJoint2Darm3.useMotor = true;
            hingeJoint2Darm3.motor = jointMotor;
            Debug.Log("Exiting rim");
        }
    }




    public void OnTriggerEnterChild2D(Collider2D col)
    {

    }




    /// <summary>
    /// Places each dot on the ballistic path from pStartPosition with launch velocity pVelocity,
    /// sampled every 0.1 seconds, and turns each dot to face the direction of travel at its time.
    /// </summary>
    private void setTrajectoryPoints(Vector3 pStartPosition, Vector3 pVelocity)
    {

        // Speed and angle are converted back through cos and sin below, so dx and the linear part
        // of dy equal pVelocity.x and pVelocity.y times the time.
        float velocity = Mathf.Sqrt((pVelocity.x * pVelocity.x) + (pVelocity.y * pVelocity.y));
        float angle = Mathf.Rad2Deg * (Mathf.Atan2(pVelocity.y, pVelocity.x));

        float fTime = 0;

        // Sampling starts at 0.1 seconds, so the first dot sits ahead of the ball; with 15 points
        // the last is at 1.5 seconds.
        fTime += 0.1f;


        for (int i = 0; i < numOfTrajectoryPoints; i++)
        {

            float dx = velocity * fTime * Mathf.Cos(angle * Mathf.Deg2Rad);
            // The fall uses world gravity's magnitude times 0.8, always subtracted from y. With
            // pVelocity (2, 4) and magnitude 9.81 at t 0.1: dx is 0.2, and dy is 0.4 minus 0.8 x
            // 9.81 x 0.01 / 2, about 0.361.
            float dy = velocity * fTime * Mathf.Sin(angle * Mathf.Deg2Rad) - (Physics2D.gravity.magnitude * 0.8f * fTime * fTime / 2.0f);
            // z is fixed at 2 whatever the start position's z.
            Vector3 pos = new Vector3(pStartPosition.x + dx, pStartPosition.y + dy, 2);
            trajectoryPoints[i].transform.position = pos;
            trajectoryPoints[i].GetComponent<Renderer>().enabled = true;
            // Rotation is the velocity's angle at that time: vx unchanged, vy reduced by the
            // scaled gravity times t. At t 0.1 in the trace above that is atan2(4 - 0.785, 2),
            // about 58 degrees.
            trajectoryPoints[i].transform.eulerAngles = new Vector3(0, 0, Mathf.Atan2(pVelocity.y - (Physics2D.gravity.magnitude * 0.8f * fTime), pVelocity.x) * Mathf.Rad2Deg);
            fTime += 0.1f;
        }
    }

}
