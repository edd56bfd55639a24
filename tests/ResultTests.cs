/*
 * Runs the game scene and checks scoring through the hoop, the saved and reported highscore, the
 * training back button, ad rewards and the result buttons' scene loads. Output captures the
 * printed score and leaderboard lines.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class ResultTests : GameTest
{
    [Fact]
    public void AShotThroughTheHoopScoresAndSavesAndReportsTheHighscore()
    {
        Start("Menu");
        Do("loadLevel");
        // A score here is the hoop enter, the detector enter and the hoop exit in that order; it
        // prints the score and raises the saved highscore.
        Assert.Contains("Score: 1", Output(() => Do("enter ball hoop", "enter ball scoredetector", "exit ball hoop")));
        Assert.Equal(1, PlayerPrefs.GetInt("highscore"));
        Do("enter ball hoop", "enter ball scoredetector", "exit ball hoop");
        Assert.Equal(2, PlayerPrefs.GetInt("highscore"));
        // The detector alone, without passing the hoop, scores nothing.
        Assert.DoesNotContain("Score", Output(() => Do("enter ball scoredetector")));
        Assert.Equal(2, PlayerPrefs.GetInt("highscore"));

        Do("goHome");
        // Back at the menu, the leaderboard line carries the saved highscore of 2 under the
        // ballers id.
        Assert.Contains(GPGSIds.leaderboard_ballers + ": 2", Output(() => Do("seeLeaderboard")));
    }

    [Fact]
    public void AGameThatEndsLowerKeepsTheSavedHighscore()
    {
        PlayerPrefs.SetInt("highscore", 5);
        Start("ballScene");
        // The saved highscore of 5 is not lowered by this game.
        Do("enter ball hoop", "enter ball scoredetector");
        Assert.Equal(5, PlayerPrefs.GetInt("highscore"));
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(0, false)]
    public void TheBackButtonShowsOnlyInTraining(int mode, bool shown)
    {
        // Only modecounter 1 enables the back button image.
        PlayerPrefs.SetInt("modecounter", mode);
        Start("ballScene");
        Assert.Equal(shown, Get<Image>("backbutton").enabled);
    }

    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void OnlyAFinishedAdPays50AndOnlyOnce(ShowResult unfinished)
    {
        PlayerPrefs.SetInt("money", 200);
        Start("ballScene");
        // The ad result is set after Start; a skipped or failed ad pays nothing, and of two
        // finished ads only the first pays, 200 + 50 = 250, and starts the money rain.
        Advertisement.result = unfinished;
        Do("showAd");
        Assert.Equal(200, PlayerPrefs.GetInt("money"));
        Advertisement.result = ShowResult.Finished;
        Do("showAd", "showAd");
        Assert.Equal(250, PlayerPrefs.GetInt("money"));
        Assert.Equal("250", Text("moneytext"));
        Assert.True(Get<ParticleSystem>("moneyrain").isPlaying);
    }

    [Theory]
    [InlineData("reLoad", "ballScene")]
    [InlineData("goHome", "Menu")]
    [InlineData("loadUnlock", "unlockScene")]
    public void ResultButtonsLoadTheirScenes(string button, string scene)
    {
        Start("ballScene");
        Do(button);
        Assert.Equal(scene, host.scene);
    }
}
