// The scenes whose scripts are in src/: their objects with the names, tags, components and
// inspector values that the scripts look up. Sprites are blank placeholders.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects for the host. Host.Load counts the live objects before calling Build
/// and treats every object added afterwards as part of the scene, so every GameObject made here
/// gets Awake and Start and can take button clicks.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Gives the menu's sprites character0 to character7.
    /// </summary>
    private const int Characters = 8;
    /// <summary>
    /// Gives sprites ball0 to ball5, in both the menu and the unlock scene.
    /// </summary>
    private const int Balls = 6;

    /// <summary>
    /// Makes the objects of the named scene; false for a scene that has no scripts here.
    /// </summary>
    public static bool Build(string name)
    {
        // The name must match what the scripts pass to LoadScene. For any other name this returns
        // false, and the host has already dropped the previous scene's objects, so nothing is left
        // but kept objects.
        switch (name)
        {
            case "Menu":
                Menu();
                return true;
            case "locationSelectionScene":
                LocationSelection();
                return true;
            case "unlockScene":
                Unlock();
                return true;
            case "ballScene":
                BallGame();
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// The GameObject constructor adds the object to GameObject.live, so making it is enough to put
    /// it in the scene.
    /// </summary>
    private static GameObject Make(string name, string tag = "Untagged")
    {
        return new GameObject(name) { tag = tag };
    }

    /// <summary>
    /// A text named after its tag.
    /// </summary>
    private static GameObject Label(string tag)
    {
        // Name and tag are both the tag, so scripts find the label through either Find or
        // FindGameObjectWithTag.
        GameObject label = Make(tag, tag);
        label.AddComponent<Text>();
        return label;
    }

    private static List<Sprite> Sprites(string name, int count)
    {
        // For example, Sprites("ball", 3) gives new sprites named ball0, ball1 and ball2. Each
        // call makes fresh instances, so scenes share the names but not the objects.
        return Enumerable.Range(0, count).Select(i => new Sprite(name + i)).ToList();
    }

    private static void Menu()
    {
        Make("background").AddComponent<SpriteRenderer>();
        Label("modetext");
        Label("moneytext");
        Make("characterbutton", "characterbutton").AddComponent<SpriteRenderer>();
        Make("ballbutton", "ballbutton").AddComponent<Image>();
        GameObject buttonSound = Make("buttonsound", "buttonsound");
        buttonSound.AddComponent<AudioSource>();

        GameObject music = Make("launcher");
        Launcher launcher = music.AddComponent<Launcher>();
        // The AudioSource sits on the same object as the Launcher.
        launcher.saudio = music.AddComponent<AudioSource>();
        launcher.ButtonSound = buttonSound;
        launcher.characterButtonList = Sprites("character", Characters);
        launcher.ballButtonList = Sprites("ball", Balls);
        launcher.backgroundSprite = Sprites("location", 2);
    }

    private static void LocationSelection()
    {
        Make("locationmanager").AddComponent<LocationManager>();
        List<Sprite> locations = Sprites("location", 2);
        // This makes bg1 with location0 at x = 0, and bg2 with location1 at x = 3; for i = 1 that
        // is the name "bg2" and the position (3, 0, 0).
        for (int i = 0; i < 2; i++)
        {
            GameObject bg = Make("bg" + (i + 1));
            bg.AddComponent<SpriteRenderer>().sprite = locations[i];
            bg.transform.position = new Vector3(3 * i, 0, 0);
        }
        Make("background").AddComponent<SpriteRenderer>();
        Label("nametext");
        Label("selecttext");
        Label("moneytext");
    }

    private static void Unlock()
    {
        Make("background").AddComponent<SpriteRenderer>();
        Label("moneytext");
        // Each pack gets three objects, each tagged with its own name, such as playerpack,
        // playerpackbutton and playerpacktext. Only the text gets a Text component.
        foreach (string pack in new[] { "playerpack", "ballpack" })
        {
            Make(pack, pack);
            Make(pack + "button", pack + "button");
            Label(pack + "text");
        }
        Make("playerprize", "playerprize").AddComponent<SpriteRenderer>();
        Make("ballprize", "ballprize").AddComponent<SpriteRenderer>();
        Make("buildupsound", "buildupsound").AddComponent<AudioSource>();
        Make("explosionsound", "explosionsound").AddComponent<AudioSource>();

        UnlockManager unlock = Make("unlockmanager").AddComponent<UnlockManager>();
        unlock.playerList = Sprites("character", 7);
        unlock.ballList = Sprites("ball", Balls);
        unlock.backgroundSprite = Sprites("location", 2);
        unlock.reloadButton = Make("reloadButton");
        unlock.homeButton = Make("homeButton");
        unlock.playerCard = Make("playerCard");
        // The cards start inactive, so Find, FindGameObjectWithTag and the host's steps skip them
        // until a script activates them.
        unlock.playerCard.SetActive(false);
        unlock.ballCard = Make("ballCard");
        unlock.ballCard.SetActive(false);
        // The pack waits 0.5 s, grows and rises for about 0.3 s, shows the card, and 0.5 s later flies
        // off; the buttons come back 1 s after the card.
        unlock.maxTimer2 = 0.5f;
        unlock.targetPos = new Vector3(0, 1, 0);
        unlock.targetScale = new Vector3(2, 2, 1);
        unlock.speed = 5;
        unlock.speed3 = 5;
        unlock.maxTimer = 0.5f;
        unlock.targetPos2 = new Vector3(0, 10, 0);
        unlock.speed2 = 10;
        unlock.reloadTimer = 1;
    }

    /// <summary>
    /// The parent is set so that ChildCollision's GetComponentInParent, which starts at the arm's
    /// own transform and then walks up, reaches the player's Baller.
    /// </summary>
    private static GameObject Arm(string name, Transform body)
    {
        GameObject arm = Make(name);
        arm.transform.parent = body;
        arm.AddComponent<HingeJoint2D>();
        arm.AddComponent<Rigidbody2D>();
        arm.AddComponent<SpriteRenderer>().sortingLayerName = "Arm";
        arm.AddComponent<BoxCollider2D>();
        arm.AddComponent<ChildCollision>();
        return arm;
    }

    private static void BallGame()
    {
        GameObject dot = Make("dot");
        dot.AddComponent<SpriteRenderer>();

        // Basket counts only colliders tagged "ball". With a mass of 0.5, an impulse doubles: an
        // impulse of (4, 8) adds (8, 16) to the velocity.
        GameObject ball = Make("ball", "ball");
        ball.AddComponent<Rigidbody2D>().mass = 0.5f;
        ball.AddComponent<SpriteRenderer>();
        ball.AddComponent<CircleCollider2D>();
        ball.AddComponent<Ball>();

        GameObject player = Make("player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<BoxCollider2D>();
        Baller baller = player.AddComponent<Baller>();
        baller.arm = Arm("arm", player.transform);
        baller.arm2 = Arm("arm2", player.transform);
        baller.arm3 = Arm("arm3", player.transform);
        // The arm already has a BoxCollider2D, added earlier, so GetComponent<Collider2D> on the
        // arm, which the host's contacts use, returns the box and not this circle.
        baller.armMagnet = baller.arm.AddComponent<CircleCollider2D>();
        baller.hingeJoint2D = baller.arm.GetComponent<HingeJoint2D>();
        baller.hingeJoint2Darm2 = baller.arm2.GetComponent<HingeJoint2D>();
        baller.hingeJoint2Darm3 = baller.arm3.GetComponent<HingeJoint2D>();
        baller.armRenderer = baller.arm.GetComponent<SpriteRenderer>();
        baller.armRenderer2 = baller.arm2.GetComponent<SpriteRenderer>();
        // Instantiate clones this object, and the copies are named "dot(Clone)". The original
        // stays live in the scene as "dot".
        baller.TrajectoryPointPrefeb = dot;
        baller.ball = ball;
        baller.movementVelocity = new Vector2(100, 0);
        baller.jumpForce = new Vector2(0, 6);
        baller.forwardSpeed = -400;
        baller.retractSpeed = 400;
        baller.minimumRetractSpeed = 200;
        baller.maxTorque = 10000;
        baller.balTime = 0.1f;
        baller.throwForce = new Vector2(4, 8);
        baller.lowThrowForce = new Vector2(3, 4);
        baller.normalSprite = new Sprite("body");
        baller.flippedSprite = new Sprite("flippedbody");
        baller.normalArmSprite = new Sprite("arm");
        baller.flippedArmSprite = new Sprite("flippedarm");

        Make("floor", "floor").AddComponent<BoxCollider2D>();
        Make("rim", "rim").AddComponent<BoxCollider2D>();
        GameObject hoop = Make("hoop");
        hoop.AddComponent<BoxCollider2D>();
        hoop.AddComponent<ScoreControl>();
        // The detector's Basket counts a shot only while its triggered flag is set.
        GameObject detector = Make("scoredetector", "scoredetector");
        detector.AddComponent<BoxCollider2D>();
        detector.AddComponent<Basket>();

        Make("relauncher").AddComponent<ReLauncher>();
        // Only the Image is disabled. The object stays active, so Find and FindGameObjectWithTag
        // still return it.
        Make("backbutton", "backbutton").AddComponent<Image>().enabled = false;
        Label("moneytext");
        GameObject moneyRain = Make("moneyrain", "moneyrain");
        moneyRain.AddComponent<ParticleSystem>();
        moneyRain.AddComponent<AudioSource>();

        GameObject music = Make("music");
        // MusicManager's AudioSource is on its own object.
        music.AddComponent<MusicManager>().saudio = music.AddComponent<AudioSource>();
    }
}
