/*
 * Runs the pack shop. A purchase checks the balance cached in Start, deducts the price in
 * PlayerPrefs, draws a random index, and marks that item unlocked and equipped. It then hides the
 * other controls and sets packOpened. Update animates the chosen pack: after maxTimer2 it moves
 * and scales toward targetPos and targetScale, then reveals the card and the won sprite and
 * switches to finalMovement. That phase moves the pack to targetPos2 after maxTimer and shows the
 * reload and home buttons after reloadTimer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//Dieser Script Control das Opening der Playerpacks inklusive ihrer Bewegungsfunktion
//Dieser Script Control das Opening der ballackpacks inklusive ihrer Bewegungsfunktion
public class UnlockManager : MonoBehaviour
{
	public List<Sprite> playerList;
	public List<Sprite> ballList;
	
    private GameObject playerPack;
    private GameObject playerPackButton;
    private GameObject playerPackText;

    private GameObject ballPackText;
    private GameObject ballPack;
    private GameObject ballPackButton;

    private GameObject pickedPacked;

    private GameObject playerPrize;
    private GameObject ballPrize;

    private GameObject moneyText;

    public GameObject reloadButton;
    public GameObject homeButton;

    /// <summary>
    /// Index drawn from the chosen list; Update reuses it to show the matching prize sprite.
    /// </summary>
    public int randomNum;
    public int maxNum;

    private int money;

    public bool packOpened;
    public bool finalMovement;

    public Vector3 targetPos;
    public Vector3 targetPos2;
    public Vector3 targetScale;

    private Vector3 pos;
    private Vector3 posScale;

    /// <summary>
    /// Units per second for the first move, the move to targetPos2 and the scale change.
    /// </summary>
    public float speed;
    public float speed2;
    public float speed3;

    public float timer;
    public float timer2;

    public float maxTimer;
    public float maxTimer2;

    public float reloadTimer;

    public GameObject playerCard;
    public GameObject ballCard;

    public GameObject card;

    /// <summary>
    /// Prices in money: a ball pack costs 100 and a player pack 200.
    /// </summary>
    private int ballPrice = 100;
    private int playerPrice = 200;

    private GameObject buildupSound;
    private GameObject explosionSound;

    public Color fadeColor;

    //Background
    private GameObject background;
    public List<Sprite> backgroundSprite;



    // Use this for initialization
    void Start()
    {
        
        money = PlayerPrefs.GetInt("money");

        moneyText = GameObject.FindGameObjectWithTag("moneytext");
        moneyText.GetComponent<Text>().text = money.ToString();

        background = GameObject.Find("background");
        background.GetComponent<SpriteRenderer>().sprite = backgroundSprite[PlayerPrefs.GetInt("location")];

        playerPack =   GameObject.FindGameObjectWithTag("playerpack");
        playerPackButton = GameObject.FindGameObjectWithTag("playerpackbutton");
        playerPackText = GameObject.FindGameObjectWithTag("playerpacktext");

        ballPack =   GameObject.FindGameObjectWithTag("ballpack");
        ballPackButton = GameObject.FindGameObjectWithTag("ballpackbutton");
        ballPackText = GameObject.FindGameObjectWithTag("ballpacktext");

        playerPrize = GameObject.FindGameObjectWithTag("playerprize");
        ballPrize =   GameObject.FindGameObjectWithTag("ballprize");

        buildupSound = GameObject.FindGameObjectWithTag("buildupsound");
        explosionSound = GameObject.FindGameObjectWithTag("explosionsound");

        // The reload button stays hidden until the finalMovement phase passes reloadTimer.
        reloadButton.SetActive(false);
    }

    public void playerPackOpening()
    {
        // Compares against the money cached in Start. With 250, the player pack leaves 50, which
        // is stored and shown, while the money field itself stays 250.
        if(money >= playerPrice)
        {
            PlayerPrefs.SetInt("money", money - playerPrice);
            moneyText.GetComponent<Text>().text = (money - playerPrice).ToString();
            maxNum = playerList.Count;
            // The integer Range excludes maxNum, so the draw runs from 0 to playerList.Count - 1.
            randomNum = Random.Range(0, maxNum);
            Debug.Log(randomNum);
            PlayerPrefs.SetInt("character", randomNum);
            // Unlocks the drawn character and also makes it the selected one that the menu's
            // character button reads.
            PlayerPrefs.SetInt("character"+randomNum, 1);
            packMovement();
            buildupSound.GetComponent<AudioSource>().time = 0;
            // The buildup starts in 0.5 s and is cut at 2.8 s on the DSP clock, giving about 2.3 s
            // of sound; the explosion follows at 3.3 s.
            buildupSound.GetComponent<AudioSource>().PlayDelayed(0.5f);
            buildupSound.GetComponent<AudioSource>().SetScheduledEndTime(AudioSettings.dspTime + 2.8f);
            explosionSound.GetComponent<AudioSource>().PlayDelayed(3.3f);
        }
        

    }

    public void ballPackOpening()
    {
        if(money >= ballPrice)
        {
            PlayerPrefs.SetInt("money", money - ballPrice);
            moneyText.GetComponent<Text>().text = (money - ballPrice).ToString();
            maxNum = ballList.Count;
            randomNum = Random.Range(0, maxNum);
            Debug.Log(randomNum);
            PlayerPrefs.SetInt("ball" + randomNum, 1);
            PlayerPrefs.SetInt("ball", randomNum);
            ballMovement();
            buildupSound.GetComponent<AudioSource>().time = 0;
            buildupSound.GetComponent<AudioSource>().PlayDelayed(0.5f);
            buildupSound.GetComponent<AudioSource>().SetScheduledEndTime(AudioSettings.dspTime + 2.8f);
            explosionSound.GetComponent<AudioSource>().PlayDelayed(3.3f);

        }
        
    }

    /// <summary>
    /// Hides the home button, the ball pack and its button, and the player pack's text and button,
    /// then records the player pack as the animated object.
    /// </summary>
    private void packMovement()
    {
        homeButton.SetActive(false);
        ballPack.SetActive(false);
        ballPackButton.SetActive(false);
        playerPackText.SetActive(false);
        playerPackButton.SetActive(false);

        pickedPacked = playerPack;
        packOpened = true;
        card = playerCard;

    }

    private void ballMovement()
    {
        homeButton.SetActive(false);
        playerPack.SetActive(false);
        playerPackButton.SetActive(false);
        ballPackText.SetActive(false);
        ballPackButton.SetActive(false);

        pickedPacked = ballPack;
        packOpened = true;
        card = ballCard;

    }

    // Update is called once per frame
    void Update()
    {

        if (packOpened)
        {
            // timer2 advances only while packOpened is set, which delays the first move by
            // maxTimer2 seconds.
            timer2 += Time.deltaTime;

            if (timer2 > maxTimer2)
            {

                // MoveTowards never overshoots, so position and scale land exactly on their
                // targets; until both do, the else branch keeps stepping.
                if (pos == targetPos && posScale == targetScale)
                {
                    finalMovement = true;
                    packOpened = false;
                    card.SetActive(true);

                    // pickedPacked shows which list randomNum came from, so the prize sprite comes
                    // from that same list.
                    if (pickedPacked == ballPack)
                    {
                        ballPrize.GetComponent<SpriteRenderer>().sprite = ballList[randomNum];
                    }
                    else
                    {
                        playerPrize.GetComponent<SpriteRenderer>().sprite = playerList[randomNum];
                    }
                    


                }
                else
                {

                    // Steps scale with frame time: speed 5 at 0.02 s per frame moves the pack 0.1
                    // units.
                    float step = speed * Time.deltaTime;
                    float step2 = speed3 * Time.deltaTime;
                    pickedPacked.transform.position = Vector3.MoveTowards(pickedPacked.transform.position, targetPos, step);
                    pickedPacked.transform.localScale = Vector3.MoveTowards(pickedPacked.transform.localScale, targetScale, step2);
                    pos = pickedPacked.transform.position;
                    posScale = pickedPacked.transform.localScale;


                }
            }

        }

        // Once the reveal has happened this phase runs every frame; timer counts from the reveal,
        // not from the purchase.
        if (finalMovement)
        {
            timer += Time.deltaTime;

            if (timer > maxTimer)
            {

                float step = speed2 * Time.deltaTime;
                pickedPacked.transform.position = Vector3.MoveTowards(pickedPacked.transform.position, targetPos2, step);
                pos = pickedPacked.transform.position;



            }
            // Checked on its own, so the buttons appear after reloadTimer whether or not the pack
            // has reached targetPos2.
            if (timer > reloadTimer)
            {
                reloadButton.SetActive(true);
                homeButton.SetActive(true);
            }



        }



    }




    public void goHome()
    {
        SceneManager.LoadScene("Menu"); //lädt Level
    }

    public void newPack()
    {
        SceneManager.LoadScene("unlockScene");
    }
}
