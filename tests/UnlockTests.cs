/*
 * Opens player and ball packs in the unlock scene and checks the prices, what is saved for the
 * drawn item, and when the prize card and buttons appear. The drawn index is read from randomNum
 * after the opening, so the assertions follow whatever was drawn. 120 steps carry the opening to
 * its card.
 */
using UnityEngine;
using Xunit;

public class UnlockTests : GameTest
{
    [Fact]
    public void APlayerPackTakes200CoinsAndUnlocksAndChoosesTheDrawnCharacter()
    {
        // 250 coins minus the 200 price leaves 50; the ball pack is removed and home is hidden
        // while the pack opens.
        PlayerPrefs.SetInt("money", 250);
        Start("unlockScene");
        UnlockManager unlock = Get<UnlockManager>("unlockmanager");
        Do("playerPackOpening");
        int drawn = unlock.randomNum;
        Assert.Equal(50, PlayerPrefs.GetInt("money"));
        Assert.Equal("50", Text("moneytext"));
        Assert.Equal(drawn, PlayerPrefs.GetInt("character"));
        Assert.Equal(1, PlayerPrefs.GetInt("character" + drawn));
        Assert.Null(GameObject.Find("ballpack"));
        Assert.False(unlock.homeButton.activeSelf);

        // After 120 steps the card shows the drawn sprite, with both buttons visible.
        Do("step 120");
        Assert.True(unlock.playerCard.activeSelf);
        Assert.Same(unlock.playerList[drawn], Get<SpriteRenderer>("playerprize").sprite);
        Assert.True(unlock.reloadButton.activeSelf);
        Assert.True(unlock.homeButton.activeSelf);

        // newPack reloads unlockScene, and the lowered money is kept.
        Do("newPack");
        Assert.Equal("unlockScene", host.scene);
        Assert.Equal("50", Text("moneytext"));
    }

    [Fact]
    public void ABallPackTakes100CoinsAndUnlocksAndChoosesTheDrawnBall()
    {
        // Exactly the 100 price opens a ball pack, leaving 0, and removes the player pack.
        PlayerPrefs.SetInt("money", 100);
        Start("unlockScene");
        UnlockManager unlock = Get<UnlockManager>("unlockmanager");
        Do("ballPackOpening");
        int drawn = unlock.randomNum;
        Assert.Equal(0, PlayerPrefs.GetInt("money"));
        Assert.Equal(drawn, PlayerPrefs.GetInt("ball"));
        Assert.Equal(1, PlayerPrefs.GetInt("ball" + drawn));
        Assert.Null(GameObject.Find("playerpack"));

        Do("step 120");
        Assert.True(unlock.ballCard.activeSelf);
        Assert.False(unlock.playerCard.activeSelf);
        Assert.Same(unlock.ballList[drawn], Get<SpriteRenderer>("ballprize").sprite);
        Assert.True(unlock.reloadButton.activeSelf);
        Do("goHome");
        Assert.Equal("Menu", host.scene);
    }

    [Fact]
    public void TooFewCoinsOpenNoPack()
    {
        // 99 coins opens neither pack: the money, ball0 and both cards are untouched, reload stays
        // hidden and home stays shown.
        PlayerPrefs.SetInt("money", 99);
        Start("unlockScene");
        UnlockManager unlock = Get<UnlockManager>("unlockmanager");
        Do("playerPackOpening", "ballPackOpening", "step 120");
        Assert.Equal(99, PlayerPrefs.GetInt("money"));
        Assert.Equal("99", Text("moneytext"));
        Assert.Equal(0, PlayerPrefs.GetInt("ball0"));
        Assert.False(unlock.playerCard.activeSelf);
        Assert.False(unlock.ballCard.activeSelf);
        Assert.False(unlock.reloadButton.activeSelf);
        Assert.True(unlock.homeButton.activeSelf);
    }
}
