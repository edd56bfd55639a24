using UnityEngine;

public class ScoreControl : MonoBehaviour {

    //GameObjects
    private GameObject scoredetector;
    
	// Use this for initialization
	void Start () {
        // The object tagged "scoredetector" must carry a Basket component.
        scoredetector = GameObject.FindGameObjectWithTag("scoredetector"); //IDK Warum aber nimmt den Trigger beam detector vom Spiel nur auf basis des Objektes
    }

    // Update is called once per frame
    void Update () {
		
	}

    /// <summary>
    /// Basket.triggered is true while a ball is inside this trigger and false again once it leaves.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col) //SCORE ANGEKOMMEN ? BOOL 
    {

        if (col.tag == "ball")
        {

            Debug.Log("Scored TRUE");
            scoredetector.GetComponent<Basket>().triggered = true;

        }
    }

    void OnTriggerExit2D(Collider2D col) //SCORE NICHT ANGEKOMMEN - FALSE
    {

        if (col.tag =="ball")
        {

            scoredetector.GetComponent<Basket>().triggered = false;

            Debug.Log("Scored FALSE");

        }
       

      
    }
}
