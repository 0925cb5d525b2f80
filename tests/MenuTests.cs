/*
 * Tests the mode menu that Program.Menu builds. They cover the interstitial ad at start unless ads
 * are removed, Mode 2 staying locked until Preferences marks it bought, the mode buttons loading
 * scene 3 with a full loading bar, and purchases that change nothing until the store's completion
 * callback runs.
 */
using Xunit;
using static Program;

public class MenuTests : SceneTest
{
    /// <summary>
    /// OnEnable is sent before Start, as the engine orders them.
    /// </summary>
    ModeSelection OpenMenu()
    {
        ModeSelection menu = Menu();
        Send(menu, "OnEnable");
        Send(menu, "Start");
        return menu;
    }

    [Fact]
    public void ModesLoadTheLevelSceneAfterAnAd()
    {
        ModeSelection menu = OpenMenu();
        // Logged counts how many times the text appears on the console; the ad network only logs,
        // so one line means one interstitial.
        Assert.Equal(1, Logged("Interstitial"));
        Assert.False(menu.Mode.interactable);
        Assert.True(menu.UnlockAllBtn.activeSelf);

        menu.Mode2();
        Assert.True(GameManager.Instance.mode2);
        Assert.True(menu.Loading.activeSelf);
        // The scene load is seen through the SceneManager log line, and the loading bar reads 1
        // after the next Update.
        Assert.Equal(1, Logged("Loading scene 3"));
        Send(menu, "Update");
        Assert.Equal(1, menu.FillBar.fillAmount);

        menu.Mode1();
        Assert.False(GameManager.Instance.mode2);
        menu.Back();
        Assert.Equal(1, Logged("Loading scene 1"));
    }

    [Fact]
    public void BoughtModeAndRemovedAdsShowAtStart()
    {
        Preferences.Instance.Mode2 = 1;
        Preferences.Instance.RemoveAds = 1;
        ModeSelection menu = OpenMenu();
        Assert.Equal(0, Logged("Interstitial"));
        Assert.True(menu.Mode.interactable);
        Assert.False(menu.UnlockAllBtn.activeSelf);
    }

    [Fact]
    public void UnlockAllOpensModeTwoOnlyWhenPaid()
    {
        ModeSelection menu = OpenMenu();
        menu.BuyAllMode();
        Assert.Equal(1, Logged("product 5 not paid"));
        Assert.Equal(0, Preferences.Instance.Mode2);
        Assert.False(menu.Mode.interactable);
        Assert.True(menu.UnlockAllBtn.activeSelf);

        // Calling the callback by hand acts as the store completing the payment; only then do
        // Mode2 and the button unlock.
        Purchaser.onPurchasedComplete();
        Assert.Equal(1, Preferences.Instance.Mode2);
        Assert.True(menu.Mode.interactable);
        Assert.False(menu.UnlockAllBtn.activeSelf);

        // Disabling the menu must leave no handler on the shared callback.
        Send(menu, "OnDisable");
        Assert.Null(Purchaser.onPurchasedComplete);
    }

    [Fact]
    public void CoinPackGoesToTheStoreUnpaid()
    {
        Preferences.Instance.Coins = 100;
        // The store never pays, so the coins stay at 100.
        Make<CoinStore>("CoinStore").PurchaseCoins(2);
        Assert.Equal(1, Logged("product 2 not paid"));
        Assert.Equal(100, Preferences.Instance.Coins);
    }
}
