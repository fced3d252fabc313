/*
 * Runs the store, scene 1, from seeded prefs, and checks unlocked level buttons, cash text, car
 * browsing and its highlight, buying, the level selection and leaving. Each command is a click on
 * the store's handler, sent whether or not its button is visible.
 */
using UnityEngine;
using Xunit;

public class StoreTests : SceneTest
{
    /// <summary>
    /// Yellow marks the car being shown, white the others.
    /// </summary>
    Color IndicatorColor(int car) => Store.ActiveItemIndicator[car].color;

    [Fact]
    public void StartUnlocksLevelsAndShowsTheCurrentCar()
    {
        // Expects L1 to open the second button and L3 the fourth; the first is already open as the
        // engine builds it.
        PlayerPrefs.SetInt("L1", 1);
        PlayerPrefs.SetInt("L3", 1);
        PlayerPrefs.SetInt("UserEarnedCash", 3000);
        Open(1);
        Assert.Equal(new[] { true, true, false, true, false }, System.Array.ConvertAll(Store.LevelButtons, b => b.interactable));
        Assert.True(Sound(Store.gameObject) && Sound(Store.MusicController));
        Assert.Equal("3000", Store.totalEarnedCash.text);
        Assert.True(Store.forSaleItems[0].activeInHierarchy && Store.playButton.activeInHierarchy);
        Assert.False(Store.buyButton.activeInHierarchy);
        Assert.Equal(Color.yellow, IndicatorColor(0));
    }

    [Fact]
    public void NextAndPreviousBrowseAndStopAtTheEnds()
    {
        // Car 2 is owned, so it is expected to show no price and the play button.
        PlayerPrefs.SetString("items_2", "Sold");
        // Previous at car 0 is expected to stay at 0.
        Open(1, "PreviousButton");
        Assert.Equal(0, StoreManager.currentItem);
        Run("NextButton");
        Assert.False(Store.forSaleItems[0].activeInHierarchy);
        Assert.True(Store.forSaleItems[1].activeInHierarchy && Store.buyButton.activeInHierarchy);
        Assert.Equal("2000$", Store.price.text);
        Assert.Equal(new[] { Color.white, Color.yellow }, new[] { IndicatorColor(0), IndicatorColor(1) });
        Run("NextButton");
        Assert.Equal("", Store.price.text);
        Assert.True(Store.playButton.activeInHierarchy);
        // From car 2 the two clicks are expected to go to 3 and then stay there.
        Run("NextButton", "NextButton");
        Assert.Equal(3, StoreManager.currentItem);
        Run("PreviousButton");
        Assert.True(Store.forSaleItems[2].activeInHierarchy);
        Assert.False(Store.forSaleItems[3].activeInHierarchy);
        Assert.Equal(Color.white, IndicatorColor(3));
    }

    [Fact]
    public void BuyTakesThePriceOrShowsLessCash()
    {
        // 5500 minus car 2's 3500 leaves 2000; car 1's 2000 then leaves 0; car 3's 5000 is more
        // than 0, so the less-cash panel shows and car 3 stays unsold.
        PlayerPrefs.SetInt("UserEarnedCash", 5500);
        Open(1, "NextButton", "NextButton", "BuyButton");
        Assert.Equal(2000, PlayerPrefs.GetInt("UserEarnedCash"));
        Assert.Equal("Sold", PlayerPrefs.GetString("items_2"));
        Assert.Equal("2000", Store.totalEarnedCash.text);
        Assert.True(Store.playButton.activeInHierarchy);
        Run("PreviousButton", "BuyButton");
        Assert.Equal(0, PlayerPrefs.GetInt("UserEarnedCash"));
        Assert.Equal("Sold", PlayerPrefs.GetString("items_1"));
        Run("NextButton", "NextButton", "BuyButton");
        Assert.True(Store.LessCashUIPanel.activeInHierarchy);
        Assert.Equal("", PlayerPrefs.GetString("items_3"));
        Run("OkButton");
        Assert.False(Store.LessCashUIPanel.activeInHierarchy);
    }

    [Fact]
    public void PlayShowsLevelSelectionAndEachLevelButtonLoadsScene2()
    {
        Open(1, "PlayButton");
        Assert.False(Store.CarsParent.activeInHierarchy);
        Assert.True(Store.LevelSelectionPanel.activeInHierarchy);
        Assert.Contains("sound: LevelSelectSound", Output);
        // Open rebuilds the store each time, so each level button is pressed in a fresh store.
        for (int level = 1; level <= 5; level++)
        {
            Open(1, $"Level{level}Button");
            Assert.Equal("Level" + level, StoreManager.LoadedLevel);
            Assert.Equal(2, Application.loadedLevel);
        }
    }

    [Fact]
    public void BackAndEscapeLeaveTheStore()
    {
        // Back first closes level selection and shows the cars, then leaves for the main menu.
        Open(1, "PlayButton", "Escape");
        Assert.True(Store.CarsParent.activeInHierarchy);
        Assert.False(Store.LevelSelectionPanel.activeInHierarchy);
        Run("Escape");
        Assert.Equal(0, Application.loadedLevel);
        Open(1, "BackButton");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void StoreOpenedAgainHighlightsTheCarItShows()
    {
        // currentItem is static, so car 1, chosen before going to the menu, is expected to be
        // shown and highlighted when the store loads again.
        Open(1, "NextButton", "BackButton", "StoreButton");
        Assert.True(Store.forSaleItems[1].activeInHierarchy);
        Assert.Equal(new[] { Color.white, Color.yellow }, new[] { IndicatorColor(0), IndicatorColor(1) });
    }
}
