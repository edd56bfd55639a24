/*
 * Drives the main menu. On first launch it seeds saved progress in PlayerPrefs, then reads money,
 * mode, location, character and ball indexes to fill the labels and sprites it finds by tag. Awake
 * runs before Start and lets only the first instance keep the music and survive scene loads.
 * loadLevel clears that flag and stops the music, so the next menu instance restarts it. The
 * public methods are button handlers that switch scenes, toggle the mode, open links or play the
 * click sound.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GooglePlayGames.BasicApi;



public class Launcher : MonoBehaviour
{

    /// <summary>
    /// Mode index shared with other scenes through the modecounter key: 0 shows PLAY and 1 shows
    /// TRAINING.
    /// </summary>
    private int modecounter;
    private GameObject text;
    private GameObject statusText;
    private GameObject moneyText;
    
    


    public static AudioSource audio;
    public AudioSource saudio;
    /// <summary>
    /// Static, so it holds across menu instances; it is true once any instance has claimed the
    /// music source.
    /// </summary>
    private static bool AudioBegin = false;

    public static AudioSource buttonAudio;
    public AudioSource buttonSAudio;
    public GameObject ButtonSound;


    //HidePlayerArea
    private GameObject characterButton;
    private GameObject ballButton;

    public List<Sprite> characterButtonList;
    public List<Sprite> ballButtonList;
    
    //Background
    private GameObject background;
    public List<Sprite> backgroundSprite;

    private int money;



    //On Start Abgefeuert
    void Start()
    {

       



        // GetInt returns 0 for a missing key, so zero here means a fresh save: unlock the first
        // character, ball and location, select location 0 and grant 200 money.
        if (PlayerPrefs.GetInt("character0") == 0) //PRÜFT IST CHARACTER BEREITS FREIGESCHALTET WURDE ODER IST DAS SPIEL NEU ?
        {

            PlayerPrefs.SetInt("character0", 1);
            PlayerPrefs.SetInt("ball0", 1);
            PlayerPrefs.SetInt("location0", 1);

            PlayerPrefs.SetInt("location", 0);
            PlayerPrefs.SetInt("money", 200);


        }
        // Covers saves that have character0 but no location keys, so the background index below
        // has a value.
        if (PlayerPrefs.GetInt("location0") == 0)
        {
            PlayerPrefs.SetInt("location0", 1);
            PlayerPrefs.SetInt("location", 0);

        }


        money = PlayerPrefs.GetInt("money");
        modecounter = PlayerPrefs.GetInt("modecounter");

        background = GameObject.Find("background");
        // The stored location indexes backgroundSprite directly, so the list needs one sprite per
        // selectable location.
        background.GetComponent<SpriteRenderer>().sprite = backgroundSprite[PlayerPrefs.GetInt("location")];



        text = GameObject.FindGameObjectWithTag("modetext");

        moneyText = GameObject.FindGameObjectWithTag("moneytext"); // NIMMT DIE GEOBJECTS

        characterButton = GameObject.FindGameObjectWithTag("characterbutton");
        ballButton = GameObject.FindGameObjectWithTag("ballbutton");

        moneyText.GetComponent<Text>().text = money.ToString();   //ZEIGT DIE GELADENE PUNKTEANZAHL 

        // Any stored value other than 0 or 1 leaves the label as it is in the scene.
        if (modecounter == 0)
            text.GetComponent<Text>().text = "PLAY";
        else if (modecounter == 1)
            text.GetComponent<Text>().text = "TRAINING";


        // Both indexes default to 0 when unset; the character button uses a SpriteRenderer while
        // the ball button is a UI Image.
        characterButton.GetComponent<SpriteRenderer>().sprite = characterButtonList[PlayerPrefs.GetInt("character")];
        ballButton.GetComponent<Image>().sprite = ballButtonList[PlayerPrefs.GetInt("ball")];

        this.ButtonSound = GameObject.FindGameObjectWithTag("buttonsound");
        buttonSAudio = GameObject.FindGameObjectWithTag("buttonsound").GetComponent<AudioSource>();
        buttonAudio = buttonSAudio;

        // The platform is initialised and activated before any Instance call below.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();

        if (!PlayGamesPlatform.Instance.IsAuthenticated())
            PlayGamesPlatform.Instance.Authenticate(SignInCallback2, true);

    }



    void SignInCallback(bool success)
    {
    }

    /// <summary>
    /// On failure it asks once more with SignInCallback, which ignores the result, so sign-in is
    /// retried at most once here.
    /// </summary>
    void SignInCallback2(bool success)
    {
        if (success)
        {
           
        }
        else
        {
            PlayGamesPlatform.Instance.Authenticate(SignInCallback, true);
        }
    }


    public void seeAchievements()
    {
        if (!PlayGamesPlatform.Instance.IsAuthenticated())
        {
            PlayGamesPlatform.Instance.Authenticate(SignInCallback);
        }
       
        PlayGamesPlatform.Instance.ShowAchievementsUI();

    }


    public void seeLeaderboard()
    {
        if (!PlayGamesPlatform.Instance.IsAuthenticated())
        {
            PlayGamesPlatform.Instance.Authenticate(SignInCallback);
        }
       
        PlayGamesPlatform.Instance.ShowLeaderboardUI();

    }



    /// <summary>
    /// Saves the mode for the game scene to read. LoadScene completes on the next frame, so the
    /// lines after it still run, and clearing AudioBegin lets the menu's next Awake start the music
    /// again.
    /// </summary>
    public void loadLevel()
    {
        PlayerPrefs.SetInt("modecounter", modecounter); //speichert wie oft der Modus geändert wurde 
        SceneManager.LoadScene("ballScene"); //lädt Level
        AudioBegin = false;
        StopMusic();
    }

    public void loadCharacters()
    {
        SceneManager.LoadScene("characterSelectionScene");
    }
    public void loadBalls()
    {
        SceneManager.LoadScene("ballSelectionScene");
    }

    public void loadLocations()
    {
        SceneManager.LoadScene("locationSelectionScene");
    }

    public  void likeButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game&hl=en");
    }

    public void showTutorialVideo()
    {

        Application.OpenURL("https://youtu.be/TUTORIAL_VIDEO_ID");
    }

    /// <summary>
    /// Cycles 0, 1, 0: from 1 the increment gives 2, which wraps to 0 and shows PLAY.
    /// </summary>
    public void changeMode() //ändert den Modus auf Highscore
    {
        modecounter++;
        if (modecounter > 1)
        {
            modecounter = 0;
            text.GetComponent<Text>().text = "PLAY"; //ändert den Text 
        }
        else
            text.GetComponent<Text>().text = "TRAINING";
        PlayerPrefs.SetInt("modecounter", modecounter); // speichert wie oft der Modus geändert wurde 
    }


    //AUDIOCONTROL

    private void Awake() //Wird genutzt um durch DontDestroyOnLoad die Audiomusik im gesamten Spiel beizubehalten
    {
        // The first instance stores its source in the static field, starts it and keeps its object
        // across loads; later instances skip this, so one track keeps playing.
        if (!AudioBegin)
        {
            audio = saudio;
            StartMusic();
            DontDestroyOnLoad(gameObject);//Bewahrt die Musik zwischen den Szenen ( auf seine Commands nicht isoliert überprüfen)
            AudioBegin = true;

        }
        DontDestroyOnLoad(ButtonSound); //Wird von Audio gebraucht

       

    }

    public static void StartMusic()
    {
        audio.Play();
    }

    public static void StopMusic()
    {
        audio.Stop();
    }

    public void buttonSound()
    {

        ButtonSound.GetComponent<AudioSource>().Play();

    }

    /// <summary>
    /// Static counterpart of buttonSound, using the source captured in Start.
    /// </summary>
    public static void playButtonSound()
    {
       buttonAudio.Play();
       

    }

    public void refreshMoneyText()
    {
        // Adds 100 to the stored balance and shows it; the cached money field is not updated.
        PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 100);
        moneyText.GetComponent<Text>().text = PlayerPrefs.GetInt("money").ToString();
    }






}
