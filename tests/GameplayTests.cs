/*
 * Plays levels by feeding command lines to Game.Run and checks the loading screen and HUD: bars,
 * prompts, pause, rewards, level completion, game over and which ads get used up. Each test starts
 * from cleared saves, and the paths given to Bar and Label resolve under whichever screen is
 * active when they are read.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
    /// <summary>
    /// Game.Get calls GetComponent on whatever Find returns, so a path that does not resolve fails
    /// here instead of yielding null.
    /// </summary>
    static Image Bar(string path)
    {
        return Game.Get<Image>(path);
    }

    static string Label(string path)
    {
        return Game.Get<Text>(path).text;
    }

    [Fact]
    public void LoadingRaisesTheBarThenShowsTheHud()
    {
        // Uses Start instead of Play, so the loading screen can be checked before any wait lets it
        // finish.
        Game.Start();
        Game.Run("MainMenu.OnPlayButton", "LocationSelection.OnLocationButton 1", "LevelSelection.OnLevelButton 1", "SelectionMenu.OnPlayButton");
        // The label reads 10 % right after the play button, and the fill is 0.4 one Run step
        // later. After 0.1 more seconds the HUD is shown with about 90 seconds on the level-1
        // timer.
        Assert.Equal("10 %", Label("Percent"));
        Game.Run("");
        Assert.Equal(0.4f, Bar("Bar").fillAmount, 0.01f);
        Game.Run("wait 0.1");
        Assert.Equal(SCREEN_NAME.GAME_PLAY, Game.Shown);
        Assert.Equal(90f, GameManager.TIMER.RemainingTime, 1f);
    }

    [Fact]
    public void HudShowsInstructionsOnceMoodHealthAndPauses()
    {
        Game.Play(1);
        GameObject miniMap = Game.Active<GamePlayUI>().MiniMap;
        Assert.True(Game.Visible("Instructions"));
        // Health 7 should show as fill 0.7, a tenth per point, which fits full repair setting
        // health to 10.
        GameManager.player.health = 7;
        // Mood follows elapsed time: happy near 30 seconds, straight near 40 and sad near 60. At
        // that point 29 to 30 of level 1's 90 seconds are left.
        Game.Run("wait 30");
        Assert.Equal("happy", Bar("Mood").sprite.name);
        Assert.Equal(0.7f, Bar("Health").fillAmount, 0.001f);
        Game.Run("wait 10");
        Assert.Equal("straight", Bar("Mood").sprite.name);
        Game.Run("wait 20");
        Assert.Equal("sad", Bar("Mood").sprite.name);
        Assert.InRange(Game.Manager.levelRemainingTime, 29, 30);
        // Five paused seconds must leave that remaining time unchanged and switch the mini map
        // off.
        Game.Run("GamePlayUI.OnPauseButton", "wait 5");
        Assert.Equal(GAME_STATUS.PAUSE, Game.Manager.gameStatus);
        Assert.Equal(SCREEN_NAME.PAUSE, Game.Shown);
        Assert.InRange(Game.Manager.levelRemainingTime, 29, 30);
        Assert.False(miniMap.activeSelf);
        // Playing the level again after Next must not bring the instructions back.
        Game.Run("UIManager.Show LEVEL_COMPLETE", "LevelComplete.OnNextButton", "");
        Assert.False(Game.Visible("Instructions"));
    }

    [Fact]
    public void PauseAsksForTheInterstitialOnTheFirstPauseOnly()
    {
        Game.Play(1);
        // The first pause uses up a ready interstitial 3, while a later pause leaves a freshly
        // readied one untouched.
        ConsoliAds.Instance.Ready(3, false);
        Game.Run("GamePlayUI.OnPauseButton");
        Assert.False(ConsoliAds.Instance.IsInterstitialAvailable(3));
        ConsoliAds.Instance.Ready(3, false);
        Game.Run("UIManager.Show GAME_PLAY", "GamePlayUI.OnPauseButton");
        Assert.True(ConsoliAds.Instance.IsInterstitialAvailable(3));
        ConsoliAds.Instance.ShowInterstitial(3);
    }

    /// <summary>
    /// message names the Show and Hide methods, and prompt prefixes the object paths. For
    /// refuelling the two differ: the methods use RefillTankerMessage, the object is RefillMessage.
    /// </summary>
    [Theory]
    [InlineData("RefillTanker", "Refill", "RefillTankerMessage")]
    [InlineData("RepairBus", "Repair", "RepairMessage")]
    public void RefuelAndRepairFillTheBarThenReleaseTheBus(string act, string prompt, string message)
    {
        Game.Play(1);
        // Fuel and health start below full so each action's effect can be seen, and the kinematic
        // bus shows when it is released.
        GameManager.CONTROLLER.fuel = 0.2f;
        GameManager.player.health = 3;
        GameManager.player.ThisRigidBody.isKinematic = true;
        // Showing the prompt slows time to 0.2. Acting closes the prompt and changes only its own
        // value: refuelling sets fuel to 1, repairing sets health to 10.
        Game.Run("GamePlayUI.Show" + message);
        Assert.Equal(0.2f, Time.timeScale);
        Game.Run("GamePlayUI." + act);
        Assert.False(Game.Visible(prompt + "Message"));
        Assert.Equal(act == "RefillTanker" ? 1f : 0.2f, GameManager.CONTROLLER.fuel);
        Assert.Equal(act == "RepairBus" ? 10 : 3, GameManager.player.health);
        // At 5.5 seconds the bar is full and time runs normally, but the bus is still held. One
        // more second hides the indicator and frees the bus.
        Game.Run("wait 5.5");
        Assert.Equal(1f, Bar(prompt + "Indicator/Bar").fillAmount);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Game.Visible(prompt + "Indicator") && GameManager.player.ThisRigidBody.isKinematic);
        Game.Run("wait 1");
        Assert.False(Game.Visible(prompt + "Indicator") || GameManager.player.ThisRigidBody.isKinematic);
        GameManager.player.ThisRigidBody.isKinematic = true;
        // Dismissing the prompt without acting must also free the bus and restore normal time.
        Game.Run("GamePlayUI.Show" + message, "GamePlayUI.Hide" + message);
        Assert.False(Game.Visible(prompt + "Message") || GameManager.player.ThisRigidBody.isKinematic);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PassengersArePickedUpAndDroppedWithTheNextDestination()
    {
        Game.Play(1);
        GameManager.player.ThisRigidBody.isKinematic = true;
        Game.Run("GamePlayUI.ShowPickupPassengers");
        Assert.True(Game.Visible("EmptyBusMessage"));
        Game.Run("GamePlayUI.HideEmptyBusMessage");
        Assert.False(Game.Visible("EmptyBusMessage") || GameManager.player.ThisRigidBody.isKinematic);
        GameManager.player.ThisRigidBody.isKinematic = true;
        // The drop-off bar fills before any destination appears. A second later the bus is freed
        // and the label reads Town 1, stop 1.
        Game.Run("GamePlayUI.ShowDroppingPassengersMessage", "wait 5.5");
        Assert.Equal(1f, Bar("DroppingPassengersMessage/Bar").fillAmount);
        Assert.False(Game.Visible("DestinationMessage"));
        Game.Run("wait 1");
        Assert.False(Game.Visible("DroppingPassengersMessage") || GameManager.player.ThisRigidBody.isKinematic);
        Assert.Equal("Town 1, stop 1", Label("DestinationMessage/Text"));
    }

    [Fact]
    public void RewardAddsCoinsDangerFlashesInPlayOnlyAndMiniMapHides()
    {
        Game.Play(1);
        GameObject miniMap = Game.Active<GamePlayUI>().MiniMap;
        // Amount shows only the latest reward, while Coins and coinsEarned hold the running total,
        // 50 + 25 = 75.
        Game.Run("GamePlayUI.ShowReward 50", "GamePlayUI.ShowReward 25");
        Assert.Equal("25", Label("Reward/Amount"));
        Assert.Equal("75", Label("Coins"));
        Assert.Equal(75, GameManager.CONTROLLER.coinsEarned);
        // The danger sheet lasts less than half a second and is not shown at all while the game is
        // paused.
        Game.Run("GamePlayUI.ShowDangerSheet");
        Assert.True(Game.Visible("DangerSheet"));
        Game.Run("wait 0.5");
        Assert.False(Game.Visible("DangerSheet"));
        Game.Manager.gameStatus = GAME_STATUS.PAUSE;
        Game.Run("GamePlayUI.ShowDangerSheet");
        Assert.False(Game.Visible("DangerSheet"));
        Game.Run("GamePlayUI.DisableMiniMap");
        Assert.False(Game.Visible("MiniMapView") || miniMap.activeSelf);
    }

    [Fact]
    public void LevelCompleteUnlocksKeepsBestTimeBanksCoinsAndGoesNext()
    {
        Game.Play(5);
        // This is written after Play's reset, so completion banks 100 + 40 = 140.
        PlayerPrefs.SetInt(AppConstants.COINS, 100);
        // Completing after 95 seconds raises every entry to 6 and saves 113 to 114 seconds left
        // under level 5's key. The 95 seconds are shown as 01:35.
        Game.Run("GamePlayUI.ShowReward 40", "wait 95", "UIManager.Show LEVEL_COMPLETE");
        Assert.Equal(new[] { 6, 6, 6, 6, 6, 6, 6, 6, 6, 6 }, PlayerPrefsX.GetIntArray(AppConstants.LEVEL));
        Assert.InRange(PlayerPrefs.GetInt(AppConstants.LEVEL_REMAINING_TIME + 5), 113, 114);
        Assert.Equal(140, PlayerPrefs.GetInt(AppConstants.COINS));
        Assert.Equal("01:35", Label("DialogueBG/Time"));
        Game.Run("wait 5");
        Assert.InRange(Game.Manager.levelRemainingTime, 113, 114);
        Assert.True(Game.Visible("DialogueBG/Next"));
        // Next goes straight into level 6 with a 240-second timer.
        Game.Run("LevelComplete.OnNextButton", "");
        Assert.Equal(6, Game.Manager.currentLevel);
        Assert.Equal(SCREEN_NAME.GAME_PLAY, Game.Shown);
        Assert.Equal(240f, GameManager.TIMER.RemainingTime, 1f);
        // At level 10 no Next button is offered and the entries stay 10. Completing level 3
        // afterwards does not lower them.
        PlayerPrefsX.SetIntArray(AppConstants.LEVEL, new[] { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 });
        Game.Manager.currentLevel = 10;
        Game.Run("UIManager.Show LEVEL_COMPLETE");
        Assert.False(Game.Visible("DialogueBG/Next"));
        Assert.Equal(new[] { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 }, PlayerPrefsX.GetIntArray(AppConstants.LEVEL));
        Game.Manager.currentLevel = 3;
        Game.Run("UIManager.Show LEVEL_COMPLETE");
        Assert.Equal(new[] { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 }, PlayerPrefsX.GetIntArray(AppConstants.LEVEL));
    }

    [Fact]
    public void GameOverHidesTheMiniMapAndPrefersTheRewardedVideo()
    {
        Game.Play(1);
        GameObject miniMap = Game.Active<GamePlayUI>().MiniMap;
        // Both a rewarded video 4 and an interstitial 2 are ready. The first game over uses only
        // the video, and the second, with no video left, uses the interstitial.
        ConsoliAds.Instance.Ready(4, true);
        ConsoliAds.Instance.Ready(2, false);
        Game.Run("UIManager.Show GAME_OVER");
        Assert.False(miniMap.activeSelf);
        Assert.False(ConsoliAds.Instance.IsRewardedVideoAvailable(4));
        Assert.True(ConsoliAds.Instance.IsInterstitialAvailable(2));
        Game.Run("UIManager.Show GAME_PLAY", "UIManager.Show GAME_OVER");
        Assert.False(ConsoliAds.Instance.IsInterstitialAvailable(2));
    }
}
