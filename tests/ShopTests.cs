/*
 * Checks location purchases in the menu and coin and ad-removal purchases made through
 * AndroidInAppPurchaseManager. Billing is only ready after the boot sequence, so the store tests
 * run Boot first, and AndroidInAppPurchaseManager.paid decides whether a purchase goes through.
 * Coin totals are checked both in PlayerPrefs and in TotalCoinsLabel, and ad removal is judged by
 * replaying RaceTests.TwoCrashesShowBanner.
 */
using UnityEngine;
using Xunit;

public class ShopTests : Game
{
    /// <summary>
    /// Runs the boot sequence past its two-second splash, so the menu is loaded and billing has
    /// started.
    /// </summary>
    static void Boot()
    {
        Scenes.Boot();
        Run(2.5f);
    }

    /// <summary>
    /// Loads the menu and opens the location panel with the SinglePlayer button.
    /// </summary>
    static void OpenLocations()
    {
        Load("MainMenu");
        Frame();
        Send("Menu", "SinglePlayer");
    }

    [Fact]
    public void UnlockedLocationShowsLoadingThenLoadsItsScene()
    {
        OpenLocations();
        // A location entry's child 2 marks it unlocked and child 1 marks it locked; Scorched
        // Sahara starts out unlocked.
        Assert.True(Find("Scorched Sahara").transform.GetChild(2).gameObject.activeSelf);
        Assert.False(Find("Scorched Sahara").transform.GetChild(1).gameObject.activeSelf);
        Send("Scorched Sahara", "locationUnlock");
        Assert.True(Get<AndroidAdMobBannerInterstitial>("AdBanner").bannerShown);
        Assert.False(Find("Menu").activeSelf);
        Assert.True(Find("LoadingScreen").activeSelf);
        Assert.False(Find("Environment").activeSelf || Find("Main Camera").activeSelf);
        Assert.Null(GameObject.FindGameObjectWithTag("Player"));
        // Running 6.9 and then 0.2 seconds straddles a seven-second loading screen before
        // ScorchedSahara replaces the menu level.
        Run(6.9f);
        Assert.Equal(1, Application.loadedLevel);
        Run(0.2f);
        Assert.Contains("analytics: event ScorchedSahara Clicked  1", log.ToString());
        Assert.Equal("ScorchedSahara", Engine.Levels[Application.loadedLevel].name);
    }

    [Fact]
    public void LockedLocationOpensUnlockPanelAndNoMethodClosesIt()
    {
        OpenLocations();
        Assert.True(Find("Tropical RainForest").transform.GetChild(1).gameObject.activeSelf);
        Send("Tropical RainForest", "locationUnlock");
        Assert.True(Find("LocationUnlockPanel").activeSelf);
        Assert.False(Find("SharePanel").activeSelf);
        Assert.Equal(1000, Get<BoxCollider>("Back_LocationPanel").center.x);
        Send("Tropical RainForest", "NoMethodlocation");
        Assert.False(Find("LocationUnlockPanel").activeSelf);
        Assert.True(Find("SharePanel").activeSelf);
        Assert.Equal(0, Get<BoxCollider>("Back_LocationPanel").center.x);
    }

    [Fact]
    public void BuyingALocationWithSavedCoinsUnlocksItAndSavesTheGameData()
    {
        // 30000 less the price leaves 5000, so Tropical RainForest costs 25000; the saved JSON
        // keeps its existing flag and gains SecondLocationUnlock.
        PlayerPrefs.SetInt("coins", 30000);
        PlayerPrefs.SetString("CardBoardGameData", "{\"FirstCarUnlock\":true}");
        OpenLocations();
        Send("Tropical RainForest", "Location2");
        Assert.Equal(5000, PlayerPrefs.GetInt("coins"));
        Assert.Equal("5000", Text("TotalCoinsLabel"));
        Assert.Equal(1, PlayerPrefs.GetInt("Location2Uncloked"));
        Assert.Equal("unlocked", Find("Tropical RainForest").tag);
        Assert.True(Find("Tropical RainForest").transform.GetChild(2).gameObject.activeSelf);
        Assert.Equal("{\"FirstCarUnlock\":true,\"SecondLocationUnlock\":true}", PlayerPrefs.GetString("CardBoardGameData"));
        Assert.Contains("google play: unlock achievement", log.ToString());
        Load("MainMenu");
        Assert.Equal("unlocked", Find("Tropical RainForest").tag);
    }

    [Fact]
    public void CoinsEqualToThePriceAreNotEnough()
    {
        // 40000 equals the Slimy Sewer price, which is refused; once the label reads 40001 the
        // purchase goes through and leaves 1, so the check uses the label's text rather than the
        // saved coins.
        PlayerPrefs.SetInt("coins", 40000);
        OpenLocations();
        Send("Slimy Sewer", "Location5");
        Assert.True(Find("NoCoinsPanel").activeSelf);
        Assert.Equal(40000, PlayerPrefs.GetInt("coins"));
        Assert.NotEqual("unlocked", Find("Slimy Sewer").tag);
        Get<UILabel>("TotalCoinsLabel").text = "40001";
        Send("Slimy Sewer", "Location5");
        Assert.Equal(1, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void ShopShowsStorePricesAndAPaidPurchaseAddsCoins()
    {
        Boot();
        Assert.Equal("$0.99", Text("Price5"));
        Assert.Equal("$39.99", Text("Price500"));
        // With paid set, the 5000-coin pack is credited after 0.2 seconds and consumed, so the
        // store no longer lists it as owned.
        AndroidInAppPurchaseManager.paid = true;
        Send("Shop", "Purchase_5");
        Run(0.2f);
        Assert.Equal(5000, PlayerPrefs.GetInt("coins"));
        Assert.Equal("5000", Text("TotalCoinsLabel"));
        Assert.False(SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.IsProductPurchased("5000_gold_coins"));
    }

    [Fact]
    public void UnpaidPurchasesChangeNothingAndKeepTheBanner()
    {
        Boot();
        // Without paid, neither the coin pack nor ad removal changes any prefs, and the race
        // banner still appears.
        Send("Shop", "Purchase_500");
        Send("RemoveAds", "OnClick");
        Run(0.2f);
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("removeadds"));
        Assert.True(RaceTests.TwoCrashesShowBanner());
    }

    [Fact]
    public void LeftoverOwnedPacksAreConsumedWhenBillingConnects()
    {
        // Both packs are still owned when billing connects during Boot, which consumes them and
        // credits 10000 + 75000 = 85000.
        AndroidInAppPurchaseManager.paid = true;
        SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase("10000_gold_coins");
        SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase("75000_gold_coins");
        Frame();
        Boot();
        Assert.Equal(85000, PlayerPrefs.GetInt("coins"));
        Assert.Equal("85000", Text("TotalCoinsLabel"));
    }

    [Fact]
    public void PaidAdRemovalHidesTheGameEndBanner()
    {
        Boot();
        // paid is set after Boot and still applies to this click.
        AndroidInAppPurchaseManager.paid = true;
        Send("RemoveAds", "OnClick");
        Assert.Contains("analytics: event RemoveAds Clicked  1", log.ToString());
        Run(0.2f);
        Assert.Equal(1, PlayerPrefs.GetInt("removeadds"));
        Assert.False(RaceTests.TwoCrashesShowBanner());
    }
}
