/*
 * Drives the after-game screen. Start initialises ads and shows the back button only in training
 * mode (modecounter 1). The other buttons reload the game, the menu or the unlock scene. A
 * rewarded video can be requested until one finishes; its callback then adds 50 money, refreshes
 * the label and plays the money-rain particles and sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using UnityEngine.Advertisements;

public class ReLauncher : MonoBehaviour {

    private int mode;
    private GameObject backButton;
    private GameObject moneyText;

    //AD
    bool adWatched;
    /// <summary>
    /// adWatched is set only when a video finishes, so a skipped or failed video can be tried
    /// again; each new load of the scene starts it false.
    /// </summary>
    GameObject moneyRain;

    string subject = "eg. subject";
    string body = "eg. body text";

    // Use this for initialization
    void Start () {

        Advertisement.Initialize("ADS_GAME_ID_PLACEHOLDER");
        mode = PlayerPrefs.GetInt("modecounter");
        backButton = GameObject.FindGameObjectWithTag("backbutton");
        moneyText = GameObject.FindGameObjectWithTag("moneytext");
        moneyRain = GameObject.FindGameObjectWithTag("moneyrain");

        if (mode == 1)
            backButton.GetComponent<Image>().enabled = true;

    }

    // Update is called once per frame
    void Update () {
		
	}

    public void reLoad()
    {
        SceneManager.LoadScene("ballScene"); //lädt Level
    }

    public void goHome()
    {
        SceneManager.LoadScene("Menu"); //lädt Level
    }

    public void loadUnlock()
    {
        SceneManager.LoadScene("unlockScene"); //lädt Level
    }



    public void showAd()
    {

        if (!adWatched)
        {
            ShowRewardedVideo();
        }

            
    }

    private void ShowRewardedVideo()
    {
        var options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show("rewardedVideo", options);
    }

    /// <summary>
    /// Called by the ads library when the video ends; only Finished grants the reward.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            Debug.Log("Video completed - Offer a reward to the player");
            adWatched = true;
            rewardPlayer();
            


        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }

    private void rewardPlayer() // Gibt Belohnung aus, Geld hinzufügen
    {
        // Works on PlayerPrefs directly, so a balance of 120 becomes 170 both stored and shown.
        PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 50);
        moneyText.GetComponent<Text>().text = PlayerPrefs.GetInt("money").ToString(); //zeigt die neue Punkteanzahl auf dem Bildschirm 
        moneyRain.GetComponent<ParticleSystem>().Play();
        moneyRain.GetComponent<AudioSource>().Play();
    }




}
