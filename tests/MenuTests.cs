/*
 * Runs the main menu, scene 0, and checks the sound and music switches and their sprites, the
 * saved settings, the settings, quit and main panels, quality steps, and the printed share, link
 * and sound lines.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void StartSetsSwitchesFromSettingsAndShowsTheMenu()
    {
        // MusicStatus is left unset, which reads as an empty string, and is expected to count as
        // on.
        PlayerPrefs.SetString("SoundStatus", "OFF");
        Open(0);
        Assert.Equal("SoundOff", UI.SoundButton.GetComponent<Image>().sprite.name);
        Assert.Equal("MusicOn", UI.MusicButton.GetComponent<Image>().sprite.name);
        Assert.False(Sound(UI.gameObject));
        Assert.True(Sound(GameObject.Find("MusicController")));
        Assert.True(UI.MainMenuPanel.activeInHierarchy);
        Assert.False(UI.QuitPanel.activeInHierarchy || UI.SettingPanel.activeInHierarchy);
    }

    [Fact]
    public void SwitchesFlipTheSettingAndTheClickPlaysAfterTheChange()
    {
        // Both switches go off; no "sound:" line is expected, since the click sound follows the
        // change and sound is then off.
        Open(0, "SoundControlerButton", "MusicControlerButton");
        Assert.Equal("OFF", PlayerPrefs.GetString("SoundStatus"));
        Assert.Equal("MusicOff", UI.MusicButton.GetComponent<Image>().sprite.name);
        Assert.False(Sound(UI.gameObject) || Sound(GameObject.Find("MusicController")));
        Assert.DoesNotContain("sound:", Output);
        // Turning sound back on is expected to play the click, as the change comes first.
        Run("SoundControlerButton");
        Assert.Equal("ON", PlayerPrefs.GetString("SoundStatus"));
        Assert.Equal("SoundOn", UI.SoundButton.GetComponent<Image>().sprite.name);
        Assert.Contains("sound: ButtonClickSound", Output);
    }

    [Fact]
    public void SettingsOpenAndClose()
    {
        Open(0, "MissionSelectionButton");
        Assert.True(UI.SettingPanel.activeInHierarchy);
        Assert.False(UI.MainMenuPanel.activeInHierarchy);
        Run("CloseButton");
        Assert.False(UI.SettingPanel.activeInHierarchy);
        Assert.True(UI.MainMenuPanel.activeInHierarchy);
    }

    [Fact]
    public void QualityStepsAndIsPrinted()
    {
        // Measured from the current level, because SceneTest does not reset quality; the test puts
        // it back with Increase.
        var level = QualitySettings.GetQualityLevel();
        Open(0, "Decrease");
        Assert.Equal(level - 1, QualitySettings.GetQualityLevel());
        Assert.Contains((level - 1).ToString(), Output);
        Run("Increase");
        Assert.Equal(level, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void StoreButtonLoadsTheStore()
    {
        Open(0, "StoreButton");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void EscapeTogglesQuitAndClosesSettings()
    {
        // Back is expected to toggle the quit panel, and in settings to close settings without
        // opening quit.
        Open(0, "Escape");
        Assert.True(UI.QuitPanel.activeInHierarchy);
        Assert.False(UI.MainMenuPanel.activeInHierarchy);
        Run("Escape");
        Assert.False(UI.QuitPanel.activeInHierarchy);
        Run("MissionSelectionButton", "Escape");
        Assert.False(UI.SettingPanel.activeInHierarchy || UI.QuitPanel.activeInHierarchy);
        Run("Escape", "NoButton");
        Assert.True(UI.MainMenuPanel.activeInHierarchy);
        Assert.False(UI.QuitPanel.activeInHierarchy || Application.quit);
        // YesButton is expected to set the quit flag that ends the start's input loop.
        Run("YesButton");
        Assert.True(Application.quit);
    }

    [Fact]
    public void ShareAndMoreGames()
    {
        Open(0, "ShareButton", "MoreButton");
        Assert.Contains("share: ", Output);
        Assert.Contains("open URL: ", Output);
    }
}
