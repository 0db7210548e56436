using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void LocationOneOpensLevelSelectionAndALockedOneIsRefused()
    {
        Game.Start();
        Game.Run("MainMenu.OnPlayButton", "LocationSelection.OnLocationButton 2");
        Assert.Equal(SCREEN_NAME.LOCATIOIN_SELECTION, Game.Shown);
        Game.Run("LocationSelection.OnLocationButton 1");
        Assert.Equal(SCREEN_NAME.LEVEL_SELECTION, Game.Shown);
        Assert.Equal(1, Game.Manager.currentLocation);
    }
}
