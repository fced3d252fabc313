/*
 * Drives the race scene, index 2, through clicks and the Back key, and checks time scale, volume,
 * panels, printed ad calls and the scenes loaded next.
 */
using UnityEngine;
using Xunit;

public class GameplayTests : SceneTest
{
    /// <summary>
    /// Pausing and stopping are expected to set time scale and volume together, both 0 or both 1.
    /// </summary>
    void AssertTimeAndSound(float value)
    {
        Assert.Equal(value, Time.timeScale);
        Assert.Equal(value, AudioListener.volume);
    }

    [Fact]
    public void StartSetsSoundsAndHidesThePanels()
    {
        // Only music is turned off, so the UI's own source is expected to stay on while
        // MusicController's is off.
        PlayerPrefs.SetString("MusicStatus", "OFF");
        Open(2);
        Assert.True(Sound(UI.gameObject));
        Assert.False(Sound(GameObject.Find("MusicController")));
        Assert.True(UI.GamePlayPanel.activeInHierarchy);
        Assert.False(UI.PausePanel.activeInHierarchy || UI.LevelFailedPanel.activeInHierarchy || UI.LevelCompletedPanel.activeInHierarchy);
    }

    [Fact]
    public void PauseAndResumeByButtonOrEscape()
    {
        Open(2, "PauseButton");
        AssertTimeAndSound(0);
        Assert.True(UI.PausePanel.activeInHierarchy);
        Assert.False(UI.GamePlayPanel.activeInHierarchy);
        Assert.Contains("ad: interstitial", Output);
        Assert.Contains("ad: banner at top", Output);
        Run("ResumeButton");
        AssertTimeAndSound(1);
        Assert.True(UI.GamePlayPanel.activeInHierarchy);
        Assert.Contains("ad: hide banner", Output);
        // The Back key is expected to toggle the pause panel: the first press opens it, the second
        // resumes.
        Run("Escape");
        Assert.True(UI.PausePanel.activeInHierarchy);
        Run("Escape");
        AssertTimeAndSound(1);
        Assert.False(UI.PausePanel.activeInHierarchy);
    }

    [Fact]
    public void FailedOrClearedStopsTheGameAndEscapeDoesNotPause()
    {
        Open(2, "Levelfailed", "Escape");
        AssertTimeAndSound(0);
        Assert.True(UI.LevelFailedPanel.activeInHierarchy);
        Assert.False(UI.PausePanel.activeInHierarchy);
        Assert.Contains("ad: interstitial", Output);
        // Open rebuilds scene 2 in the same test, while Output keeps the lines of both runs.
        Open(2, "LevelCleared", "Escape");
        Assert.True(UI.LevelCompletedPanel.activeInHierarchy);
        Assert.False(UI.PausePanel.activeInHierarchy);
        Assert.Contains("ad: video", Output);
    }

    [Fact]
    public void RestartHomeNextAndLoadGameLevel()
    {
        StoreManager.LoadedLevel = "Level4";
        // Expects Restart to reload the scene in use, here 3 after LoadGameLevel; next level from
        // Level4 to give Level5 and scene 2; and from Level5 to keep Level5 with scene 3.
        Open(2, "LoadGameLevel", "LevelCleared", "RestartButton");
        Assert.Equal(3, Application.loadedLevel);
        AssertTimeAndSound(1);
        Run("LevelCleared", "LoadNextLevelButton");
        Assert.Equal("Level5", StoreManager.LoadedLevel);
        Assert.Equal(2, Application.loadedLevel);
        AssertTimeAndSound(1);
        Run("LoadGameLevel", "LoadNextLevelButton");
        Assert.Equal("Level5", StoreManager.LoadedLevel);
        Assert.Equal(3, Application.loadedLevel);
        Run("Levelfailed", "HomeButton");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        AssertTimeAndSound(1);
    }

    [Fact]
    public void NitroHeldBetweenDownAndUp()
    {
        // These command strings must match the handler names letter for letter, since Frame finds
        // them by reflection.
        Open(2, "NosBosstButtonDown");
        Assert.True(PlayerCarExtraEffects.NosStat);
        Run("NosBoostButtonUp");
        Assert.False(PlayerCarExtraEffects.NosStat);
    }
}
