using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static: one test at a time, each from a reset engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of the game, through the scene that the example builds as the host, then the
/// rules and error paths that the jobs rest on.
/// </summary>
public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this reset runs before every test.
    /// </summary>
    public JobTests()
    {
        Engine.Reset();
    }

    static SDKManager Sdk { get { return SDKManager._instance; } }

    /// <summary>Builds the scene and runs its first frame; the log then starts empty.</summary>
    static void StartGame()
    {
        Program.BuildScene();
        Engine.Frame();
        // Calls made while the scene is built and started, such as the ad-mode question, would
        // otherwise appear in every log assertion.
        Engine.Log.Clear();
    }

    static void Send(string name, string method, string arg = null)
    {
        // FindAny reaches hidden objects too; the frame that follows lets Update and Invokes react
        // to the message.
        Program.FindAny(name).SendMessage(method, arg);
        Engine.Frame();
    }

    static GameObject Child(string root, string path)
    {
        // GameObject.Find needs an active root, while Transform.Find also returns hidden children.
        return GameObject.Find(root).transform.Find(path).gameObject;
    }

    static void Back()
    {
        Engine.Frame(0.02f, KeyCode.Escape);
    }

    [Fact]
    public void AdModeIsAskedOfTheActivityAndSetByItsReply()
    {
        Program.BuildScene();
        // Checked before any frame: the question is asked as the scene is built, and mode 2 holds
        // until the reply arrives.
        Assert.Equal("activity: GetAdNum()", Engine.Log[0]);
        Assert.Equal(2, Sdk.AdNum);
        Send("SDKManager", "SetAdNum", "1");
        Assert.Equal(1, Sdk.AdNum);
    }

    [Fact]
    public void NewDayResetsTheRewardCountAndSavesIt()
    {
        // A day of the month that is never today's: today d gives d % 28 + 1, so 28 gives 1, 31
        // gives 4, and any d up to 27 gives d + 1.
        PlayerPrefs.SetInt("day", DateTime.Now.Day % 28 + 1);
        PlayerPrefs.SetInt("addMoneyOpenCount", 5);
        StartGame();
        Assert.Equal(0, Sdk.addMoneyOpenCount);
        Assert.Equal(0, PlayerPrefs.GetInt("addMoneyOpenCount"));
        Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("day"));
    }

    [Fact]
    public void SameDayRestoresTheRewardCount()
    {
        PlayerPrefs.SetInt("day", DateTime.Now.Day);
        PlayerPrefs.SetInt("addMoneyOpenCount", 3);
        StartGame();
        Assert.Equal(3, Sdk.addMoneyOpenCount);
    }

    [Fact]
    public void InterstitialGoesToTheActivityInModesOneToThreeOnly()
    {
        StartGame();
        // Mode 2 holds from the start and asks the activity; modes 0 and 4 ask nothing, so exactly
        // one line is logged.
        Sdk.ShowInsertGG(3);
        Sdk.SetAdNum("0");
        Sdk.ShowInsertGG(3);
        Sdk.SetAdNum("4");
        Sdk.ShowInsertGG(3);
        Assert.Equal(new[] { "activity: ShowInsertGG(3)" }, Engine.Log);
    }

    [Fact]
    public void CoinRewardInTheMainMenu()
    {
        StartGame();
        Send("SDKManager", "OnAdd500MoneyAdButton");
        Assert.Equal(new[] { "activity: ShowInsertGG(2)" }, Engine.Log);
        // Hidden first, so the last assertion proves that the reward shows the button again.
        Child("Canvas", "AdButton").SetActive(false);
        Send("SDKManager", "AddMoney500Call", "ok");
        Assert.Equal(500f, PlayerPrefs.GetFloat("MainCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("addMoneyOpenCount"));
        Assert.Equal("500", Child("Canvas", "Coin").GetComponent<Text>().text);
        Assert.True(Child("Canvas", "AdButton").activeSelf);
    }

    [Fact]
    public void CoinRewardInAGameHidesItsAdButtonForAMinute()
    {
        StartGame();
        SceneManager.LoadScene("Free");
        Send("SDKManager", "AddMoney500Call", "ok");
        Assert.Equal("500", Child("RCCCanvas", "Cash/Text").GetComponent<Text>().text);
        var button = Child("RCCCanvas", "AdButton");
        Assert.False(button.activeSelf);
        // 59 seconds after the reward the button is still hidden; two more seconds make 61, past
        // the minute.
        Engine.Frame(59);
        Assert.False(button.activeSelf);
        Engine.Frame(2);
        Assert.True(button.activeSelf);
    }

    [Fact]
    public void FiveRewardsADayEndTheCoinAdAndItsButtons()
    {
        StartGame();
        // Six rewards give only 2500 coins: the sixth adds nothing once five were granted today.
        for (int i = 0; i < 6; i++)
            Send("SDKManager", "AddMoney500Call", "ok");
        Assert.Equal(2500f, PlayerPrefs.GetFloat("MainCash"));
        Send("SDKManager", "OnAdd500MoneyAdButton");
        // At the limit, the ad button asks nothing of the activity.
        Assert.Empty(Engine.Log);
        Assert.False(Child("Canvas", "AdButton").activeSelf);
        Assert.False(Child("RCCCanvas", "AdButton").activeSelf);
    }

    [Fact]
    public void FreeServiceAdRepairsTheTruck()
    {
        StartGame();
        Send("SDKManager", "OnFreeServiceButton");
        Assert.Equal(new[] { "activity: ShowInsertGG(4)" }, Engine.Log);
        Send("SDKManager", "FreeServiceCall", "ok");
        Assert.Equal(0, GameManager.instance.damage);
    }

    [Fact]
    public void FuelRewardAddsTen()
    {
        StartGame();
        var fuel = GameManager.instance.fuel;
        Send("SDKManager", "AddFuelCall", "ok");
        Assert.Equal(fuel + 10, GameManager.instance.fuel);
    }

    [Fact]
    public void BackInTheMainMenuQuitsThroughTheActivity()
    {
        StartGame();
        Back();
        // In the main menu, Escape calls JavaQuit and then asks for an interstitial of kind 1, and
        // no panel is made.
        Assert.Equal(new[] { "activity: JavaQuit()", "activity: ShowInsertGG(1)" }, Engine.Log);
        Assert.Null(GameObject.Find("Canvas").transform.Find("ReturnPanel"));
    }

    [Theory]
    [InlineData("Career")]
    [InlineData("Free")]
    public void BackInAGameTogglesOneReturnPanel(string scene)
    {
        StartGame();
        SceneManager.LoadScene(scene);
        Back();
        var panel = Child("RCCCanvas", "ReturnPanel");
        Assert.True(panel.activeSelf);
        Assert.NotNull(panel.GetComponent<ReturnPanel>());
        Back();
        Assert.False(panel.activeSelf);
        Back();
        Assert.True(panel.activeSelf);
        // Three presses left exactly one ReturnPanel under RCCCanvas, so a later press reuses the
        // panel rather than adding one.
        Assert.Single(GameObject.Find("RCCCanvas").transform.Cast<Transform>(), t => t.gameObject.name == "ReturnPanel");
    }

    [Fact]
    public void OtherScenesIgnoreTheBackKey()
    {
        StartGame();
        // A scene other than MainMenu, Career or Free; Back there does nothing.
        SceneManager.LoadScene("Garage");
        Back();
        Assert.Empty(Engine.Log);
        Assert.Null(Program.FindAny("ReturnPanel"));
    }

    [Fact]
    public void ReturnPanelCancelsOrGoesToTheMainMenu()
    {
        StartGame();
        SceneManager.LoadScene("Free");
        Back();
        Send("ReturnPanel", "OnNoButton");
        Assert.False(Program.FindAny("ReturnPanel").activeSelf);
        Back();
        Send("ReturnPanel", "OnOkButton");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AdButtonsShowInModesTwoAndThreeOnly()
    {
        Program.BuildScene();
        // Mode 1 is set before the first frame, so the button's first update already sees it; the
        // second half resets and builds again with the default mode 2.
        Sdk.SetAdNum("1");
        Engine.Frame();
        Assert.False(Child("Canvas", "AdButton").activeSelf);
        Engine.Reset();
        StartGame();
        Assert.True(Child("Canvas", "AdButton").activeSelf);
    }

    [Fact]
    public void CompletionScreenAsksAnInterstitialByMode()
    {
        StartGame();
        Sdk.SetAdNum("1");
        // The completion screen that was built hidden starts in this frame and, in mode 1, asks
        // nothing. A second screen asks for one interstitial, a third in mode 3 asks for one more,
        // and two in mode 0 ask for none.
        Program.FindAny("MissionCompleted").SetActive(true);
        Engine.Frame();
        Assert.Empty(Engine.Log);
        new GameObject("MissionCompleted").AddComponent<MissionCompleted>();
        Engine.Frame();
        Assert.Single(Engine.Log);
        Sdk.SetAdNum("3");
        new GameObject("MissionCompleted").AddComponent<MissionCompleted>();
        Engine.Frame();
        Assert.Equal(2, Engine.Log.Count);
        Sdk.SetAdNum("0");
        new GameObject("MissionCompleted").AddComponent<MissionCompleted>();
        new GameObject("MissionCompleted").AddComponent<MissionCompleted>();
        Engine.Frame();
        Assert.Equal(2, Engine.Log.Count);
    }

    [Fact]
    public void TruckIsBoughtWithRewardCoinsSelectedAndLeadsToTheMap()
    {
        StartGame();
        var secim = Program.FindAny("AracSecim").GetComponent<AracSecim>();
        // Moves from truck 1 to truck 2, priced 1000 in the scene, with no coins.
        secim.SagButon();
        Assert.Equal("İnfo 2", secim.infoText.text);
        Assert.Equal("1000 金币", secim.arabaFiyatlari.text);
        Assert.True(secim.buyButton.interactable);
        Assert.False(secim.selectButton.interactable);
        secim.buyButtonu();
        Assert.True(secim.yetersizPara.activeSelf);
        secim.yetersizParaKapatma();
        Assert.False(secim.yetersizPara.activeSelf);
        // Three rewards give 1500 coins; buying the 1000 truck leaves 500, saved at once in
        // MainCash.
        for (int i = 0; i < 3; i++)
            Send("SDKManager", "AddMoney500Call", "ok");
        secim.buyButtonu();
        Assert.Equal(500, CoinController.coinCount);
        Assert.Equal(500f, PlayerPrefs.GetFloat("MainCash"));
        Assert.True(secim.yeterliPara.activeSelf);
        Assert.False(secim.yetersizPara.activeSelf);
        Assert.True(secim.selectButton.interactable);
        secim.SelectButton();
        Assert.Equal(1, PlayerPrefs.GetInt("secilentir"));
        Assert.Equal("Selected", secim.selectButonuText.text);
        Assert.True(secim.nextButtonu.interactable);
        secim.NextButton();
        Assert.True(secim.MapSecim.activeSelf);
        Assert.False(secim.arabaFiyatlarıHepsi.activeSelf);
        Assert.False(Program.FindAny("AracSecimBolumu").GetComponent<Animator>().GetBool("aracBool"));
        secim.LevelSecimBack();
        Assert.True(Program.FindAny("AracSecimBolumu").GetComponent<Animator>().GetBool("aracBool"));
    }

    [Fact]
    public void TruckCarouselWrapsAroundBothWays()
    {
        StartGame();
        var secim = Program.FindAny("AracSecim").GetComponent<AracSecim>();
        // Left from the first truck wraps to the sixth; right then returns to the first, the
        // selected truck, whose buy button is off.
        secim.SolButon();
        Assert.True(secim.tırlar[5].activeSelf);
        Assert.False(secim.tırlar[0].activeSelf);
        Assert.Equal("İnfo 6", secim.infoText.text);
        Assert.Equal("Select", secim.selectButonuText.text);
        secim.SagButon();
        Assert.True(secim.tırlar[0].activeSelf);
        Assert.False(secim.tırlar[5].activeSelf);
        Assert.False(secim.buyButton.interactable);
        Assert.True(secim.nextButtonu.interactable);
        Assert.Equal("Selected", secim.selectButonuText.text);
    }

    [Fact]
    public void GuideArrowFacesItsTargetAndHidesForGoodAtMinus1000()
    {
        StartGame();
        var arrow = Program.FindAny("Arrow").transform;
        var game = GameManager.instance;
        // The first frame already turned the arrow toward the passenger, since TargetId starts at
        // -1.
        Assert.Equal((game.HedefYolcu.transform.position - arrow.position).normalized, arrow.forward);
        game.TargetId = 1;
        Engine.Frame();
        Assert.Equal((game.YolcuBirakmaAlanlari[1].position - arrow.position).normalized, arrow.forward);
        // -1000 hides the arrow, and setting -1 again in the next frame does not bring it back.
        game.TargetId = -1000;
        Engine.Frame();
        game.TargetId = -1;
        Engine.Frame();
        Assert.False(arrow.gameObject.activeSelf);
    }

    [Fact]
    public void WaypointArrowTurnsAboutTheVerticalAxisOnly()
    {
        StartGame();
        var arrow = Program.FindAny("ArrowFako").transform;
        var waypoint = GameObject.FindWithTag("Waypoint").transform.position;
        // The waypoint's height is replaced by the arrow's: from (0, 1, 0) toward (5, 4, 5) gives
        // (5, 0, 5), normalized to about (0.71, 0, 0.71).
        Assert.Equal((new Vector3(waypoint.x, arrow.position.y, waypoint.z) - arrow.position).normalized, arrow.forward);
    }

    [Fact]
    public void GoogleInterstitialShowsOnceLoadedAndIsReplacedOnRequest()
    {
        StartGame();
        var ads = Program.FindAny("Ads").GetComponent<ADSManager>();
        // The first call shows and the second logs nothing; the request then destroys the old ad
        // and loads a new one, which the third call shows.
        ads.ShowInterstitial();
        ads.ShowInterstitial();
        ads.RequestInterstitial();
        ads.ShowInterstitial();
        Assert.Equal(new[] { "admob: Show", "admob: Destroy", "admob: LoadAd", "admob: Show" }, Engine.Log);
    }

    [Fact]
    public void AdsAlternateBetweenGoogleAndUnityAdsAndTheNextGoogleAdLoadsOnClose()
    {
        StartGame();
        var random = Program.FindAny("Ads").GetComponent<ADSRandom>();
        random.AdsRan();
        Assert.Equal(1, PlayerPrefs.GetInt("AdsRann"));
        Assert.Equal(new[] { "admob: Show" }, Engine.Log);
        // This frame closes the shown ad; the close destroys it and loads the next one before
        // Unity Ads takes the following turn.
        Engine.Frame();
        random.AdsRan();
        Assert.Equal(0, PlayerPrefs.GetInt("AdsRann"));
        Assert.Equal(new[] { "admob: Show", "admob: Destroy", "admob: LoadAd", "unity ads: Show" }, Engine.Log);
    }
}
