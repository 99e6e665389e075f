/*
 * Starts the video scene as the example does, then checks the button's visibility and the level
 * passed to the player through the bridge calls that get printed.
 */
using com.unity3d.player;
using UnityEngine;
using Xunit;

public class VeediTests
{
    /// <summary>
    /// Run(0) runs one frame, so Start has run on both components before the button is returned.
    /// </summary>
    static GameObject StartVeedi(out VeediController controller)
    {
        var button = new GameObject("VeediButton");
        controller = button.AddComponent<VeediController>();
        var veedi = new GameObject("Veedi").AddComponent<Veedi>();
        veedi.DeveloperID = 42;
        veedi.gameID = 7;
        veedi.button = button;
        UnityPlayer.Run(0);
        return button;
    }

    [Fact]
    public void ButtonIsHiddenUntilAVideoIsReady()
    {
        GameObject button = null;
        var output = Output.Of(() =>
        {
            button = StartVeedi(out _);
            Assert.False(button.activeSelf);
            // About 50 frames, during which the button is expected to appear once the bridge
            // reports a video.
            UnityPlayer.Run(1);
        });
        Assert.True(button.activeSelf);
        Assert.True(Veedi.isVeediLoaded());
        Assert.Contains("VEEDI SDK | Waiting for Video...", output);
        Assert.Contains("VEEDI SDK | Vedeo Loaded!", output);
    }

    [Fact]
    public void ShowVeediOpensThePlayerAtTheLevel()
    {
        StartVeedi(out var controller);
        UnityPlayer.Run(1);
        VeediController.level = 9;
        // Only the showVeedi call is captured; the start-up output goes to the console.
        var output = Output.Of(controller.showVeedi);
        Assert.Contains("VeediBridge: startPlayerActivity(9)", output);
    }
}
