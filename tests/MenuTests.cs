/*
 * Walks the menus from cleared saves through Game.Run commands. Each test checks the shown screen,
 * which locks and panels are visible, and the mode, control, sound and vehicle values the buttons
 * leave on GameManager. On a fresh save location 2, level 2 and bus 2 are locked, and pressing a
 * locked choice keeps the current screen.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartShowsTheMainMenuWithSettingsClosed()
    {
        Game.Start();
        Assert.Equal(SCREEN_NAME.MAIN_MENU, Game.Shown);
        Assert.False(Game.Visible("Settings"));
    }

    [Fact]
    public void MainMenuButtons()
    {
        Game.Start();
        // The settings button toggles the panel, so pressing it twice closes it again.
        Game.Run("MainMenu.OnSettingsButton");
        Assert.True(Game.Visible("Settings"));
        Game.Run("MainMenu.OnSettingsButton");
        Assert.False(Game.Visible("Settings"));
        Game.Run("MainMenu.OnMoreGamesbutton");
        // Only the shape of the opened address is checked, with one path for more games and
        // another for rating.
        Assert.Contains("/dev?id=", Application.openedURL);
        Game.Run("MainMenu.OnRateUsButton");
        Assert.Contains("/details?id=", Application.openedURL);
        Game.Run("MainMenu.OnFreeRideButton");
        // Free ride and Play both lead to location selection, and the test tells them apart by the
        // game mode they set.
        Assert.Equal(SCREEN_NAME.LOCATIOIN_SELECTION, Game.Shown);
        Assert.Equal(GAME_MODE.FREE_RIDE, Game.Manager.GameMode);
        Game.Run("LocationSelection.OnBackButton", "MainMenu.OnPlayButton");
        Assert.Equal(GAME_MODE.LEVELS, Game.Manager.GameMode);
        Game.Run("LocationSelection.OnBackButton", "MainMenu.OnExitButton");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void SettingsFlipSoundAndMusicAndCloseOnBack()
    {
        Game.Start();
        // Turning sound off clears isSound, and turning music off pauses the audio listener.
        Game.Run("MainMenu.OnSettingsButton", "SettingsMenu.OnSoundIndicatorButton", "SettingsMenu.OnMusicIndicatorButton");
        Assert.False(Game.Manager.isSound);
        Assert.True(AudioListener.pause);
        // Turning both back on restores them, and the mode button then plays the button sound.
        Game.Run("SettingsMenu.OnMusicIndicatorButton", "SettingsMenu.OnSoundIndicatorButton", "SettingsMenu.OnModeIndicatorButton");
        Assert.False(AudioListener.pause);
        Assert.True(Game.Manager.isSound);
        Assert.True(Game.Manager.buttonSound.isPlaying);
        // Each of these buttons must return to the main menu with settings closed. The panel is
        // reopened before the next button is tried.
        foreach (string button in new[] { "OnMenuButton", "OnBackButton" })
        {
            Game.Run("SettingsMenu." + button);
            Assert.Equal(SCREEN_NAME.MAIN_MENU, Game.Shown);
            Assert.False(Game.Visible("Settings"));
            Game.Run("MainMenu.OnSettingsButton");
        }
    }

    [Fact]
    public void LocationsLockPastTheOpenCountAndOpenByMode()
    {
        Game.Start();
        // Location 2 is locked on a fresh save, so its button leaves location selection on screen.
        Game.Run("MainMenu.OnPlayButton", "LocationSelection.OnLocationButton 2");
        Assert.Equal(SCREEN_NAME.LOCATIOIN_SELECTION, Game.Shown);
        Assert.False(Game.Visible("Location1/Lock"));
        Assert.True(Game.Visible("Location2/Lock"));
        Assert.True(Game.Visible("Location10/Lock"));
        Game.Run("LocationSelection.OnLocationButton 1");
        Assert.Equal(SCREEN_NAME.LEVEL_SELECTION, Game.Shown);
        Assert.Equal(1, Game.Manager.currentLocation);
        // In free ride, location 1 skips level selection and goes straight to the selection menu.
        Game.Run("LevelSelection.OnBackButton", "LocationSelection.OnBackButton", "MainMenu.OnFreeRideButton", "LocationSelection.OnLocationButton 1");
        Assert.Equal(SCREEN_NAME.SELECTION_MENU, Game.Shown);
    }

    [Fact]
    public void LevelSelectionOpensUnlockedLevelsAndCyclesLabels()
    {
        Game.Start();
        // Level 2 is locked, so its button keeps level selection on screen.
        Game.Run("MainMenu.OnPlayButton", "LocationSelection.OnLocationButton 1", "LevelSelection.OnLevelButton 2");
        Assert.Equal(SCREEN_NAME.LEVEL_SELECTION, Game.Shown);
        string[] controls = { "ACCELEROMETER", "STEERING", "ARROWS" };
        string[] modes = { "NORMAL", "HARD", "EASY" };
        // Both values start at 1 and step 1→2→3→1, so (i + 1) % 3 + 1 gives 2, 3, 1. Controls
        // labels read ACCELEROMETER, STEERING, ARROWS, and difficulty labels read NORMAL, HARD,
        // EASY.
        for (int i = 0; i < 3; i++)
        {
            Game.Run("LevelSelection.OnControlsIndicatorButton", "LevelSelection.OnModeIndicatorButton");
            Assert.Equal(controls[i], Game.Get<UnityEngine.UI.Text>("Controls").text);
            Assert.Equal(modes[i], Game.Get<UnityEngine.UI.Text>("Difficulty").text);
            Assert.Equal((i + 1) % 3 + 1, Game.Manager.controlsType);
            Assert.Equal((i + 1) % 3 + 1, Game.Manager.mode);
        }
        Game.Run("LevelSelection.OnLevelButton 1");
        Assert.Equal(SCREEN_NAME.SELECTION_MENU, Game.Shown);
        // Two back presses from the selection menu end at location selection.
        Game.Run("SelectionMenu.OnBackButton", "LevelSelection.OnBackButton");
        Assert.Equal(SCREEN_NAME.LOCATIOIN_SELECTION, Game.Shown);
    }

    [Fact]
    public void LevelSelectionReadsTheCurrentLocationsEntry()
    {
        Game.Start();
        // Saving LOCATION as 10 opens location 10, and only the second level entry is set to 3.
        PlayerPrefs.SetInt(AppConstants.LOCATION, 10);
        PlayerPrefsX.SetIntArray(AppConstants.LEVEL, new[] { 1, 3, 1, 1, 1, 1, 1, 1, 1, 1 });
        // Location 1 reads entry 0, not the 3 at index 1, so level 2 stays locked. Location 10
        // reads the last entry, and level 1 plays.
        Game.Run("MainMenu.OnPlayButton", "LocationSelection.OnLocationButton 1", "LevelSelection.OnLevelButton 2");
        Assert.Equal(SCREEN_NAME.LEVEL_SELECTION, Game.Shown);
        Game.Run("LevelSelection.OnBackButton", "LocationSelection.OnLocationButton 10", "LevelSelection.OnLevelButton 1");
        Assert.Equal(SCREEN_NAME.SELECTION_MENU, Game.Shown);
    }

    [Fact]
    public void ModeSelectionButtons()
    {
        Game.Start();
        // With the screen shown directly through UIManager, Mission goes to level selection in
        // LEVELS mode and Back goes to the selection menu. Free Ride goes straight to loading in
        // FREE_RIDE mode.
        Game.Run("UIManager.Show MODE_SELECTION", "ModeSelection.OnMissionButton");
        Assert.Equal(SCREEN_NAME.LEVEL_SELECTION, Game.Shown);
        Assert.Equal(GAME_MODE.LEVELS, Game.Manager.GameMode);
        Game.Run("UIManager.Show MODE_SELECTION", "ModeSelection.OnBackButton");
        Assert.Equal(SCREEN_NAME.SELECTION_MENU, Game.Shown);
        Game.Run("UIManager.Show MODE_SELECTION", "ModeSelection.OnFreeRideButton");
        Assert.Equal(SCREEN_NAME.LOADING, Game.Shown);
        Assert.Equal(GAME_MODE.FREE_RIDE, Game.Manager.GameMode);
    }

    [Fact]
    public void BusPickerSlidesBetweenBusesAndPlaysOnlyUnlockedOnes()
    {
        Game.Start();
        // Previous on the first bus stays on Bus1, which is unlocked.
        Game.Run("MainMenu.OnFreeRideButton", "LocationSelection.OnLocationButton 1", "SelectionMenu.OnNavigatePreviousButton");
        Assert.True(Game.Visible("Bus1"));
        Assert.False(Game.Visible("Lock") || Game.Visible("WatchVideo"));
        Transform camera = Game.Active<SelectionMenu>().Camera.transform;
        // One Next plus a second puts the camera at x 204.69 over Bus2, which is locked and offers
        // a video.
        Game.Run("SelectionMenu.OnNavigateNextButton", "wait 1");
        Assert.Equal(204.69f, camera.position.x, 0.01f);
        Assert.True(Game.Visible("Bus2") && Game.Visible("Lock") && Game.Visible("WatchVideo"));
        // Pressing Play on a locked bus keeps the picker on screen.
        Game.Run("SelectionMenu.OnPlayButton");
        Assert.Equal(SCREEN_NAME.SELECTION_MENU, Game.Shown);
        // Three more Next presses end on Bus4. Three Previous presses and a second bring the
        // camera to 184.69 with no lock shown.
        Game.Run("SelectionMenu.OnNavigateNextButton", "SelectionMenu.OnNavigateNextButton", "SelectionMenu.OnNavigateNextButton");
        Assert.True(Game.Visible("Bus4"));
        Game.Run("SelectionMenu.OnNavigatePreviousButton", "SelectionMenu.OnNavigatePreviousButton", "SelectionMenu.OnNavigatePreviousButton", "wait 1");
        Assert.Equal(184.69f, camera.position.x, 0.01f);
        Assert.False(Game.Visible("Lock"));
        // Leaving and coming back resets the picker to Bus1, with the camera at 186.3 rather than
        // 184.69.
        Game.Run("SelectionMenu.OnNavigateNextButton", "SelectionMenu.OnBackButton", "LevelSelection.OnLevelButton 1", "wait 1");
        Assert.True(Game.Visible("Bus1") && !Game.Visible("Bus2"));
        Assert.Equal(186.3f, camera.position.x, 0.01f);
        Game.Run("SelectionMenu.OnPlayButton");
        Assert.Equal(1, Game.Manager.selectedVehicle);
        Assert.Equal(SCREEN_NAME.LOADING, Game.Shown);
    }

    [Fact]
    public void SoundOffMutesTheButtonSound()
    {
        Game.Start();
        // With sound off, the controls button plays no button sound; with sound back on, it does.
        Game.Run("MainMenu.OnSettingsButton", "SettingsMenu.OnSoundIndicatorButton", "SettingsMenu.OnControlsIndicatorButton");
        Assert.False(Game.Manager.buttonSound.isPlaying);
        Game.Run("SettingsMenu.OnSoundIndicatorButton", "SettingsMenu.OnControlsIndicatorButton");
        Assert.True(Game.Manager.buttonSound.isPlaying);
    }

    [Fact]
    public void RewardedVideoUnlocksTheShownBusOnlyWhenReady()
    {
        Game.Start();
        // With no video ready, the video button only shows a dialogue box and the bus stays
        // locked, so Play keeps the picker on screen.
        Game.Run("MainMenu.OnFreeRideButton", "LocationSelection.OnLocationButton 1", "SelectionMenu.OnNavigateNextButton", "SelectionMenu.OnRewardedVideoButton", "SelectionMenu.OnPlayButton");
        Assert.True(Game.Visible("DialogueBox") && Game.Visible("Lock"));
        Assert.Equal(SCREEN_NAME.SELECTION_MENU, Game.Shown);
        // Once rewarded video 4 is ready, the same button unlocks bus 2 and saves that under its
        // key. Play then loads bus 2.
        ConsoliAds.Instance.Ready(4, true);
        Game.Run("SelectionMenu.OnRewardedVideoButton");
        Assert.False(Game.Visible("Lock") || Game.Visible("WatchVideo"));
        Assert.True(PlayerPrefsX.GetBool(AppConstants.IS_UNLOCKED_CAR + 2));
        Game.Run("SelectionMenu.OnPlayButton");
        Assert.Equal(SCREEN_NAME.LOADING, Game.Shown);
        Assert.Equal(2, Game.Manager.selectedVehicle);
    }
}
