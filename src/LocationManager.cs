/*
 * Runs the location picker. Two backdrop objects sit in a list with matching names, and the saved
 * location index decides which one starts centred. The right and left buttons slide every backdrop
 * by characterSpace, move counter, and then relabel the select text. That label depends on the
 * unlock flag and on startCounter, which tracks the saved choice. onSelect writes the index to
 * PlayerPrefs and copies that backdrop's sprite onto the background, and first unlocks location 1
 * when its conditions are met.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LocationManager : MonoBehaviour {

    //Location List
    List<GameObject> list;
    public List<Sprite> lockedList;
    List<string> nameList;

    //COUNTERCONTROL
    int counter;
    int startCounter;

    /// <summary>
    /// Horizontal distance between neighbouring backdrops; each onRight or onLeft step shifts all
    /// of them by this much.
    /// </summary>
    private float characterSpace = 3f;
    private float position;
    private float yPos;

    private GameObject nameText;
    private GameObject selectText;
    private GameObject moneyText;

    private GameObject background;


	// Use this for initialization
	void Start () {

        nameText = GameObject.FindGameObjectWithTag("nametext"); // NIMMT DIE GEOBJECTS
        selectText = GameObject.FindGameObjectWithTag("selecttext");
        moneyText = GameObject.FindGameObjectWithTag("moneytext");
        moneyText.GetComponent<Text>().text = PlayerPrefs.GetInt("money").ToString();

        background = GameObject.Find("background");

        // Index into list and nameList, read from the saved location; startCounter keeps it to
        // tell which entry is already selected.
        counter = PlayerPrefs.GetInt("location"); //Holt den Charactercounter, zu welchen der Spieler current rumswipt auf Basis des gespeicherten wertes
        startCounter = counter;

        list = new List<GameObject>();
        nameList = new List<string>();

        // List order defines the location indexes: bg1 is 0 and bg2 is 1, matching nameList and
        // the location0 and location1 keys.
        list.Add(GameObject.Find("bg1"));
        list.Add(GameObject.Find("bg2"));

        nameList.Add("Street");
        nameList.Add("Court");

        position = list[counter].GetComponent<Transform>().position.x;
        Debug.Log("position: " + position + " counter: " + counter);
        // Shifts every backdrop so the saved one sits at x 0. With bg2 at x 3 and counter 1, every
        // x drops by 3, putting bg2 at 0 and bg1 at -3.
        if (position != 0)
        {
            if(position > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    list[i].GetComponent<Transform>().position = new Vector3(list[i].GetComponent<Transform>().position.x - position, yPos, 0);

                }
            }
            else
            {
                for (int i = 0; i < list.Count; i++)
                {
                    list[i].GetComponent<Transform>().position = new Vector3(list[i].GetComponent<Transform>().position.x + position, yPos, 0);

                }
            }
            
        }
        

        nameText.GetComponent<Text>().text = nameList[counter]; //Schreibt Name rechts ay

        selectText.GetComponent<Text>().text = "Selected";
        background.GetComponent<SpriteRenderer>().sprite = list[counter].GetComponent<SpriteRenderer>().sprite;
    }

    // Update is called once per frame
    void Update () {
		
	}

    public void onRight()
    {

        // At the last entry the counter stays where it is, but the labels below are still
        // refreshed.
        if (counter < list.Count - 1)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].GetComponent<Transform>().position = new Vector3(list[i].GetComponent<Transform>().position.x - characterSpace, yPos, 0);

            }
           

            counter++;

        }
        nameText.GetComponent<Text>().text = nameList[counter];

        // Location 0 is always unlocked, so it only shows Select or Selected. Location 1 shows its
        // unlock requirement while its location1 flag is 0.
        if (counter == 0 && startCounter != counter)
        {
            selectText.GetComponent<Text>().text = "Select";
        }
        else if (counter == 1)
        {
            if (PlayerPrefs.GetInt("location" + counter) == 0)
            {
                selectText.GetComponent<Text>().text = "4 unlocked players or 15 highscore";
            }
            else if (startCounter == counter)
            {
                selectText.GetComponent<Text>().text = "Selected";
            }
            else
            {
                selectText.GetComponent<Text>().text = "Select";
            }
        }
        else
        {
            startCounter = counter;
            selectText.GetComponent<Text>().text = "Selected";
        }


    }


    public void onLeft()
    {
        // Mirror of onRight: it stops at index 0 and slides the backdrops the other way.
        if (counter != 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].GetComponent<Transform>().position = new Vector3(list[i].GetComponent<Transform>().position.x + characterSpace, yPos, 0);

            }


            counter--;

        }
        nameText.GetComponent<Text>().text = nameList[counter];

        if (counter == 0 && startCounter != counter)
        {
            selectText.GetComponent<Text>().text = "Select";
        }
        else if (counter == 1)
        {
            if (PlayerPrefs.GetInt("location" + counter) == 0)
            {
                selectText.GetComponent<Text>().text = "4 unlocked players or 15 highscore";
            }
            else if (startCounter == counter)
            {
                selectText.GetComponent<Text>().text = "Selected";
            }
            else
            {
                selectText.GetComponent<Text>().text = "Select";
            }
        }
        else
        {
            startCounter = counter;
            selectText.GetComponent<Text>().text = "Selected";
        }



    }

    public void onSelect()
    {
        // Location 0 needs no unlock, so it is saved and applied at once.
        if (counter == 0)
        {
            PlayerPrefs.SetInt("location", counter);
            selectText.GetComponent<Text>().text = "Selected";
            startCounter = counter;
            background.GetComponent<SpriteRenderer>().sprite = list[counter].GetComponent<SpriteRenderer>().sprite;


        }
        
        else if (counter == 1 && PlayerPrefs.GetInt("location" + counter) == 0)
        {
            // Counts characters 0 to 6 whose unlock flag is 1; owning characters 0, 2 and 5 gives
            // 3, which passes the check below.
            int playercounter = 0;
            for (int i = 0; i < 7; i++)
            {
                if (PlayerPrefs.GetInt("character" + i) == 1)
                {
                    playercounter++;
                }
            }
            Debug.Log("playersunlocked: " + playercounter);

            // If neither condition holds, nothing is saved and the label keeps showing the
            // requirement.
            if (playercounter >= 3 || PlayerPrefs.GetInt("highscore") >= 15)
            {
                // Writing location1 makes the unlock permanent, so later selections of this entry
                // take the else branch.
                PlayerPrefs.SetInt("location1", 1);
                PlayerPrefs.SetInt("location", counter);
                selectText.GetComponent<Text>().text = "Selected";
                startCounter = counter;
                background.GetComponent<SpriteRenderer>().sprite = list[counter].GetComponent<SpriteRenderer>().sprite;
            }
        }
        else
        {
            // Reached for location 1 once it is unlocked; it is saved and applied the same way as
            // location 0.
            PlayerPrefs.SetInt("location", counter);
            selectText.GetComponent<Text>().text = "Selected";
            startCounter = counter;
            background.GetComponent<SpriteRenderer>().sprite = list[counter].GetComponent<SpriteRenderer>().sprite;

        }


    }

    public void onHome()
    {
        SceneManager.LoadScene("Menu"); //lädt Level
    }
}
