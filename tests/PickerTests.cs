/*
 * Runs the location picker on a fresh save and checks paging, unlock rules and selection. X reads
 * a background's world x, so the tests can see which background sits at 0 after paging. A saved
 * choice changes both the prefs and the background shown.
 */
using UnityEngine;
using Xunit;

public class PickerTests : GameTest
{
    private static float X(string name)
    {
        return GameObject.Find(name).transform.position.x;
    }

    [Fact]
    public void BrowsingShowsEachLocationWithItsStatus()
    {
        Start("locationSelectionScene");
        Assert.Equal("Street", Text("nametext"));
        Assert.Equal("Selected", Text("selecttext"));
        // Two right inputs bring Court into view; after them, bg1 sits at x -3 and bg2 at 0.
        Do("onRight", "onRight");
        Assert.Equal("Court", Text("nametext"));
        Assert.Equal("4 unlocked players or 15 highscore", Text("selecttext"));
        Assert.Equal(-3, X("bg1"));
        Assert.Equal(0, X("bg2"));
        // Two left inputs return to Street, with bg1 back at 0.
        Do("onLeft", "onLeft");
        Assert.Equal("Street", Text("nametext"));
        Assert.Equal("Selected", Text("selecttext"));
        Assert.Equal(0, X("bg1"));
    }

    [Fact]
    public void CourtIsRefusedBelowTheRuleAndUnlockedAtThreeCharacters()
    {
        // With two unlocked characters, selecting Court changes neither location nor location1,
        // and the background stays Street.
        PlayerPrefs.SetInt("character0", 1);
        PlayerPrefs.SetInt("character6", 1);
        Start("locationSelectionScene");
        Sprite street = Get<SpriteRenderer>("bg1").sprite;
        Sprite court = Get<SpriteRenderer>("bg2").sprite;
        Do("onRight", "onSelect");
        Assert.Equal(0, PlayerPrefs.GetInt("location"));
        Assert.Equal(0, PlayerPrefs.GetInt("location1"));
        Assert.Equal("4 unlocked players or 15 highscore", Text("selecttext"));
        Assert.Same(street, Get<SpriteRenderer>("background").sprite);

        // A third unlocked character is enough: the saved location, location1 and the background
        // all change to Court.
        PlayerPrefs.SetInt("character3", 1);
        Do("onSelect");
        Assert.Equal(1, PlayerPrefs.GetInt("location"));
        Assert.Equal(1, PlayerPrefs.GetInt("location1"));
        Assert.Equal("Selected", Text("selecttext"));
        Assert.Same(court, Get<SpriteRenderer>("background").sprite);

        // Paging back shows Street as Select; after selecting Street, Court also reads Select.
        Do("onLeft");
        Assert.Equal("Select", Text("selecttext"));
        Do("onSelect", "onRight");
        Assert.Equal(0, PlayerPrefs.GetInt("location"));
        Assert.Same(street, Get<SpriteRenderer>("background").sprite);
        Assert.Equal("Select", Text("selecttext"));
        Do("onHome");
        Assert.Equal("Menu", host.scene);
    }

    [Fact]
    public void CourtUnlocksAtAHighscoreOf15AndASavedCourtStartsInView()
    {
        // A highscore of 15 alone unlocks Court, and a new Start then opens on the saved Court
        // with bg2 at x 0.
        PlayerPrefs.SetInt("highscore", 15);
        Start("locationSelectionScene");
        Do("onRight", "onSelect");
        Assert.Equal(1, PlayerPrefs.GetInt("location"));

        Start("locationSelectionScene");
        Assert.Equal("Court", Text("nametext"));
        Assert.Equal("Selected", Text("selecttext"));
        Assert.Equal(0, X("bg2"));
    }
}
