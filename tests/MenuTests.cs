/*
 * Starts the menu on a cleared save and checks what the launcher seeds and shows. It also checks
 * how the mode toggle and the menu buttons change prefs and scenes, and how sign-in and its views
 * are reported. Output captures the console during one call so the tests can find or count those
 * messages. The last test follows the menu and game music across scene loads.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void FirstStartSeedsTheSaveAndALaterStartKeepsIt()
    {
        // An empty save gets character0, ball0 and location0 unlocked, location 0 and 200 coins,
        // and opens in PLAY mode.
        Start("Menu");
        foreach (string unlocked in new[] { "character0", "ball0", "location0" })
            Assert.Equal(1, PlayerPrefs.GetInt(unlocked));
        Assert.Equal(0, PlayerPrefs.GetInt("location"));
        Assert.Equal(200, PlayerPrefs.GetInt("money"));
        Assert.Equal("200", Text("moneytext"));
        Assert.Equal("PLAY", Text("modetext"));

        // A second Start on changed prefs keeps them: the money shows 50, modecounter 1 reads as
        // TRAINING, and each saved index picks the matching entry of the launcher's sprite lists.
        PlayerPrefs.SetInt("money", 50);
        PlayerPrefs.SetInt("modecounter", 1);
        PlayerPrefs.SetInt("character", 3);
        PlayerPrefs.SetInt("ball", 2);
        PlayerPrefs.SetInt("location", 1);
        Start("Menu");
        Launcher launcher = Get<Launcher>("launcher");
        Assert.Equal("50", Text("moneytext"));
        Assert.Equal("TRAINING", Text("modetext"));
        Assert.Same(launcher.characterButtonList[3], Get<SpriteRenderer>("characterbutton").sprite);
        Assert.Same(launcher.ballButtonList[2], Get<Image>("ballbutton").sprite);
        Assert.Same(launcher.backgroundSprite[1], Get<SpriteRenderer>("background").sprite);
    }

    [Fact]
    public void ASaveWithoutLocation0GetsTheFirstLocationAndKeepsItsCoins()
    {
        // This save has character0 but lacks location0, so it gets location0 and location is reset
        // to 0; its money was never set and stays at 0 rather than getting the 200 seed.
        PlayerPrefs.SetInt("character0", 1);
        PlayerPrefs.SetInt("location", 1);
        Start("Menu");
        Assert.Equal(1, PlayerPrefs.GetInt("location0"));
        Assert.Equal(0, PlayerPrefs.GetInt("location"));
        Assert.Equal("0", Text("moneytext"));
    }

    [Fact]
    public void ChangeModeTogglesPlayAndTrainingAndSavesIt()
    {
        Start("Menu");
        // modecounter alternates between 1 and 0 with each toggle.
        Do("changeMode");
        Assert.Equal("TRAINING", Text("modetext"));
        Assert.Equal(1, PlayerPrefs.GetInt("modecounter"));
        Do("changeMode");
        Assert.Equal("PLAY", Text("modetext"));
        Assert.Equal(0, PlayerPrefs.GetInt("modecounter"));
    }

    [Fact]
    public void LoadLevelSavesTheModeStopsTheMenuMusicAndLoadsTheGame()
    {
        Start("Menu");
        AudioSource music = Get<AudioSource>("launcher");
        Assert.True(music.isPlaying);
        Do("changeMode");
        // Writing 0 after the toggle shows that loadLevel saves the mode it holds itself, because
        // modecounter comes back as 1.
        PlayerPrefs.SetInt("modecounter", 0);
        Do("loadLevel");
        Assert.Equal("ballScene", host.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("modecounter"));
        // After the switch to ballScene, the menu music has stopped and the game's music source
        // plays.
        Assert.False(music.isPlaying);
        Assert.True(Get<AudioSource>("music").isPlaying);
    }

    [Theory]
    [InlineData("loadCharacters", "characterSelectionScene")]
    [InlineData("loadBalls", "ballSelectionScene")]
    [InlineData("loadLocations", "locationSelectionScene")]
    public void MenuButtonsLoadTheirScenes(string button, string scene)
    {
        Start("Menu");
        Do(button);
        Assert.Equal(scene, host.scene);
    }

    [Fact]
    public void PlayGamesSignsInAtStartAndShowsAchievementsAndLeaderboard()
    {
        // One sign-in succeeds at start, and opening the achievements and the leaderboard does not
        // sign in again.
        Assert.Contains("Play Games: signed in", Output(() => Start("Menu")));
        string shown = Output(() => Do("seeAchievements", "seeLeaderboard"));
        Assert.DoesNotContain("signed in", shown);
        Assert.Contains("Play Games: achievements", shown);
        Assert.Contains("Play Games: leaderboards", shown);
    }

    [Fact]
    public void ARefusedSignInIsRetriedOnceAtStartAndAgainBeforeTheAchievements()
    {
        // With sign-in refused, the menu start logs two refusals, and opening achievements logs
        // one more before showing them anyway.
        PlayGamesPlatform.refuseSignIn = true;
        Assert.Equal(2, Refusals(Output(() => Start("Menu"))));
        string shown = Output(() => Do("seeAchievements"));
        Assert.Equal(1, Refusals(shown));
        Assert.Contains("Play Games: achievements", shown);
    }

    private static int Refusals(string output)
    {
        // Splitting yields one piece more than the number of matches; for example, two refusals
        // give three pieces, so the result is 2.
        return output.Split("sign-in refused").Length - 1;
    }

    [Fact]
    public void ButtonsOpenTheAddressesPlayTheClickAndAdd100Coins()
    {
        Start("Menu");
        // Each button logs an Open URL line with its address.
        string opened = Output(() => Do("likeButton", "showTutorialVideo"));
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.game&hl=en", opened);
        Assert.Contains("Open URL: https://youtu.be/TUTORIAL_VIDEO_ID", opened);
        AudioSource click = Get<AudioSource>("buttonsound");
        Do("buttonSound");
        Assert.True(click.isPlaying);
        // The shared click source is stopped here so the second check cannot be met by the first
        // click.
        click.Stop();
        Do("playButtonSound");
        Assert.True(click.isPlaying);
        // refreshMoneyText adds 100 to the 200 seed, giving 300 in both the save and the label.
        Do("refreshMoneyText");
        Assert.Equal(300, PlayerPrefs.GetInt("money"));
        Assert.Equal("300", Text("moneytext"));
    }

    [Fact]
    public void MusicStartsOnceAndLivesAcrossSceneLoads()
    {
        Start("Menu");
        AudioSource music = Get<AudioSource>("launcher");
        // Going home and back does not start a second launcher: its music keeps playing,
        // Launcher.audio is that same source, and exactly one live object is called launcher.
        Do("loadLocations", "onHome", "loadLocations");
        Assert.True(music.isPlaying);
        Assert.Same(music, Launcher.audio);
        Assert.Same(music.gameObject, GameObject.live.Single(o => o.name == "launcher"));

        Do("onHome", "loadLevel");
        AudioSource gameMusic = Get<AudioSource>("music");
        // After a reload, the first game music keeps playing while the newest music object stays
        // silent; StopMusic then stops the first one.
        Do("reLoad");
        Assert.True(gameMusic.isPlaying);
        Assert.False(GameObject.live.Last(o => o.name == "music").GetComponent<AudioSource>().isPlaying);
        MusicManager.StopMusic();
        Assert.False(gameMusic.isPlaying);
    }
}
