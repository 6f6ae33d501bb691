/*
 * Tests the screens around the levels: terms, ads, loading, level choice, the end screen and the
 * finish popup. The constructor resets static counters and the lists of created ad objects,
 * because these outlive a scene and the tests run one after another in one world. Most checks
 * hinge on timing, so each test runs the clock to just before and just after the expected moment.
 * Level loads are read back through the loaded level name.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : SceneTest
{
    public ScreenTests()
    {
        // These statics keep their values from test to test. Resetting them lets each test start
        // from the state of a fresh launch.
        GameManager.check = 0;
        Loadding.index = 0;
        BannerView.made.Clear();
        InterstitialAd.made.Clear();
    }

    [Fact]
    public void Terms_TermOpensThePrivacyPage_OkShowsTheLogoAndLoadsHomeTwoSecondsLater()
    {
        var terms = Make<Terms>("Terms");
        terms.temrm = Make("TermsPanel");
        terms.Logo = Make("Logo", active: false);
        var term = Make("Term", terms.temrm, "Term", y: 1);
        term.AddComponent<BoxCollider2D>().size = new Vector2(6, 1);
        var ok = Make("ButtonOk", terms.temrm, "ButtonOk", y: -2);
        ok.AddComponent<BoxCollider2D>().size = new Vector2(2, 1);
        Engine.Frame();

        // Tapping the term line opens the privacy page and leaves the terms panel open.
        Tap(term);
        Assert.Equal("http://www.game-studio.example/privacy/", Application.openedURL);
        Assert.True(terms.temrm.activeSelf);
        Tap(ok);
        Assert.False(terms.temrm.activeSelf);
        Assert.True(terms.Logo.activeSelf);
        // Home loads 2 seconds after OK: nothing is loaded at 1.9 seconds, and Home is loaded at
        // 2.0.
        Engine.Run(1.9f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.1f);
        Assert.Equal("Home", Application.loadedLevelName);
    }

    [Fact]
    public void Ads_FirstGameManagerLoadsOnce_ItsStartHidesTheBanner_ManagerBannerShowsAndHides()
    {
        // Two GameManagers make exactly one banner and one interstitial, and both are loaded. The
        // banner starts hidden even though a ManagerBanner with status 1 is already in the scene.
        Make<ManagerBanner>("Banner").status = 1;
        Make<GameManager>("GameManager");
        Make<GameManager>("GameManager2");
        Engine.Frame();
        var banner = BannerView.made.Single();
        Assert.True(banner.loaded);
        Assert.True(InterstitialAd.made.Single().loaded);
        Assert.False(banner.shown);

        // Status 1 shows the banner, 2 leaves it as it is, and 0 hides it.
        Make<ManagerBanner>("Show").status = 1;
        Engine.Frame();
        Assert.True(banner.shown);
        Make<ManagerBanner>("Leave").status = 2;
        Engine.Frame();
        Assert.True(banner.shown);
        Make<ManagerBanner>("Hide").status = 0;
        Engine.Frame();
        Assert.False(banner.shown);

        // After the Loading scene is loaded, a ManagerBanner with status 1 no longer shows the
        // banner.
        Application.LoadLevel("Loading");
        Engine.Frame();
        Make<ManagerBanner>("Show").status = 1;
        Engine.Frame();
        Assert.False(banner.shown);
    }

    static Loadding LoadingScreen(float seconds)
    {
        var loading = Make<Loadding>("Loadding");
        loading.loaddingBar = Make<Image>("Bar");
        loading.loaddingTime = seconds;
        loading.NameLoadLevel = "Home";
        return loading;
    }

    [Fact]
    public void Loading_BarFillsOverItsTimeThenLoads_AnInterstitialShowsOnTheFirstTenLoadsOnly()
    {
        Make<GameManager>("GameManager");
        var bar = LoadingScreen(2).loaddingBar;
        // With a 2 second loading time the bar is half full at 1 second. The level loads at about
        // 2 seconds, the first interstitial shows, and a second interstitial is already loaded.
        Engine.Run(1);
        Assert.InRange(bar.fillAmount, 0.49f, 0.51f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(1.02f);
        Assert.Equal("Home", Application.loadedLevelName);
        Assert.True(InterstitialAd.made[0].shown);
        Assert.True(InterstitialAd.made[1].IsLoaded());

        // Eleven more short loads make twelve in all, yet only ten interstitials are shown.
        for (int load = 2; load <= 12; load++)
        {
            Application.LoadLevel("Loading");
            Engine.Frame();
            LoadingScreen(0.1f);
            Engine.Run(0.2f);
            Assert.Equal("Home", Application.loadedLevelName);
        }
        Assert.Equal(10, InterstitialAd.made.Count(ad => ad.shown));
    }

    [Fact]
    public void LevelChoice_UnlocksSavedLevelsInOrder_MarksTheLastAtTheFirstLockedLevel()
    {
        var manager = Make<ManagerChooseLevel>("Levels");
        manager.btnChooseLevel = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            var button = Make("Level" + (i + 1));
            button.AddComponent<Button>().interactable = false;
            var face = Make("Face", button);
            face.AddComponent<Button>().interactable = false;
            face.AddComponent<Animator>().enabled = false;
            Make("Lock", button);
            manager.btnChooseLevel[i] = button;
        }
        // Levels 2, 3 and 5 are saved but 4 is not. Unlocking follows the order and stops at the
        // gap, so levels 4 and 5 stay locked. Level 3, the last one unlocked, animates its face
        // and keeps its lock showing.
        PlayerPrefs.SetInt("Level2", 2);
        PlayerPrefs.SetInt("Level3", 3);
        PlayerPrefs.SetInt("Level5", 5);
        Engine.Frame();

        var b = manager.btnChooseLevel;
        Assert.True(b[1].GetComponent<Button>().interactable && b[1].transform.GetChild(0).GetComponent<Button>().interactable);
        Assert.False(b[1].transform.GetChild(1).gameObject.activeSelf);
        Assert.True(b[2].GetComponent<Button>().interactable);
        Assert.True(b[2].transform.GetChild(0).GetComponent<Animator>().enabled);
        Assert.True(b[2].transform.GetChild(1).gameObject.activeSelf);
        Assert.False(b[1].transform.GetChild(0).GetComponent<Animator>().enabled);
        Assert.False(b[3].GetComponent<Button>().interactable);
        Assert.False(b[4].GetComponent<Button>().interactable);
    }

    [Fact]
    public void End_ShowsThePanelAfterSixSecondsAndLoadsChooseLevel()
    {
        var panel = Make<Animator>("Panel", active: false);
        Make<End>("End").panel = panel.gameObject;
        // The panel comes on between 5.9 and 6.1 seconds with a single FadeOut trigger.
        // ChooseLevel loads about 1.2 seconds after that.
        Engine.Run(5.9f);
        Assert.False(panel.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.True(panel.gameObject.activeSelf);
        Assert.Equal("FadeOut", panel.triggers.Single());
        Engine.Run(1.1f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.1f);
        Assert.Equal("ChooseLevel", Application.loadedLevelName);
    }

    [Fact]
    public void LevelFinished_StarsShowHalfASecondApart_TheThirdByChance_TicksThenPanel()
    {
        // The fixed seed gives the same random third stars on every run. Twenty finish panels give
        // room for both outcomes to appear.
        Random.InitState(7);
        var finishes = Enumerable.Range(0, 20).Select(i =>
        {
            var f = Make<PanelFinish>("Finish");
            f.sao1 = Make("Star1", active: false);
            f.sao2 = Make("Star2", active: false);
            f.sao3 = Make("Star3", active: false);
            return f;
        }).ToList();
        var popup = Make("Popup");
        var tick = Make<PopupTick>("Ticks", popup);
        tick.tick = new[] { Make("Tick1", active: false), Make("Tick2", active: false), Make("Tick3", active: false) };
        tick.panel = Make("Panel", active: false);

        // At 0.52 seconds the first star and the second tick are on. At 1.02 seconds every second
        // star and the third tick are on. At 1.52 seconds between 1 and 19 third stars show. At
        // 2.02 seconds the panel shows and the popup is hidden.
        Engine.Run(0.52f);
        Assert.True(finishes[0].sao1.activeSelf);
        Assert.False(finishes[0].sao2.activeSelf);
        Assert.True(tick.tick[1].activeSelf);
        Assert.False(tick.tick[2].activeSelf);
        Engine.Run(0.5f);
        Assert.True(finishes.All(f => f.sao2.activeSelf));
        Assert.True(finishes.All(f => !f.sao3.activeSelf));
        Assert.True(tick.tick[2].activeSelf);
        Engine.Run(0.5f);
        Assert.InRange(finishes.Count(f => f.sao3.activeSelf), 1, 19);
        Assert.False(tick.panel.activeSelf);
        Engine.Run(0.5f);
        Assert.True(tick.panel.activeSelf);
        Assert.False(popup.activeSelf);
    }
}
