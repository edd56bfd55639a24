using UnityEngine;

/// <summary>
/// The ball. It is caught by a FixedJoint2D to the arm it touches and tells the Baller, which
/// counts presses and releases only while the ball is held.
/// </summary>
public class Ball : MonoBehaviour {

    /// <summary>
    /// Character 5 passes made in the current hold. Baller sets it back to 0.
    /// </summary>
    public int timesSwitched;

    private Baller baller;

	// Use this for initialization
	void Start () {
        baller = FindObjectOfType<Baller>();
	}

    void OnCollisionEnter2D(Collision2D col)
    {
        catchBall(col.gameObject);
    }

    /// <summary>
    /// arm's magnet collider is a trigger.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        catchBall(col.gameObject);
    }

    /// <summary>
    /// Only an arm catches, and only while no joint holds the ball. Each hold starts a fresh press
    /// and release count.
    /// </summary>
    private void catchBall(GameObject touched)
    {
        if (GetComponent<FixedJoint2D>() == null && (touched == baller.arm || touched == baller.arm2 || touched == baller.arm3))
        {
            gameObject.AddComponent<FixedJoint2D>().connectedBody = touched.GetComponent<Rigidbody2D>();
            baller.jointIsNull = false;
            baller.counter = 0;
            if (touched == baller.arm)
                baller.arm1hasball = true;
            else if (touched == baller.arm2)
                baller.arm2hasball = true;
        }
    }

    public void destroyJoint()
    {
        Destroy(GetComponent<FixedJoint2D>());
        baller.jointIsNull = true;
    }

    /// <summary>
    /// The character 6 throw resets counter and jointIsNull itself.
    /// </summary>
    public void destroyJointOnShoot()
    {
        Destroy(GetComponent<FixedJoint2D>());
    }

    /// <summary>
    /// Character 5's pass: from "arm1" the ball goes to arm2, from "arm2" to arm.
    /// </summary>
    public void switchArm(string from)
    {
        timesSwitched++;
        if (from == "arm1")
            GetComponent<FixedJoint2D>().connectedBody = baller.arm2.GetComponent<Rigidbody2D>();
        else if (from == "arm2")
            GetComponent<FixedJoint2D>().connectedBody = baller.arm.GetComponent<Rigidbody2D>();
    }

    /// <summary>
    /// Characters 6 and 7: from "arm3", which is being hidden, the ball goes to arm; from "arm1"
    /// back to arm3.
    /// </summary>
    public void switchArm2(string from)
    {
        if (from == "arm3")
            GetComponent<FixedJoint2D>().connectedBody = baller.arm.GetComponent<Rigidbody2D>();
        else if (from == "arm1")
            GetComponent<FixedJoint2D>().connectedBody = baller.arm3.GetComponent<Rigidbody2D>();
    }
}
