using UnityEngine;

/// <summary>
/// On the player's arms. The engine sends contacts to the object whose collider touched, so this
/// passes them on to the Baller in its parents.
/// </summary>
public class ChildCollision : MonoBehaviour {

    void OnCollisionEnter2D(Collision2D col)
    {
        GetComponentInParent<Baller>().OnCollisionEnterChild2D(col);
    }

    void OnCollisionExit2D(Collision2D col)
    {
        GetComponentInParent<Baller>().OnCollisionExitChild2D(col);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        GetComponentInParent<Baller>().OnTriggerEnterChild2D(col);
    }
}
