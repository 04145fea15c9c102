/*
 * Runs the whole host for each test. A level and command lines go in through a replaced standard
 * input, and the lines that the scripts and stubs print come back through a captured standard
 * output. Play handles the I/O, Lines picks out printed lines by pattern, and Said builds the
 * expected lines with a speaker prefix. Tests then compare those lines in order, or search the raw
 * output.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The engine's scene and the console are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// MagIn drags from the magazine box at (640, 100) up to y 350, past the maxposition of 300.
    /// Slide drags the slide box from y 500 to 600. Trigger touches the TrigrButton box at (1100,
    /// 200).
    /// </summary>
    const string MagIn = "drag 640 100 640 350", Slide = "drag 640 500 640 600", Trigger = "touch 1100 200";

    // Starts the host on a level, types the lines and returns what it printed.
    static string Play(string level, params string[] lines)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader(string.Join("\n", lines)));
        // Main loads the level anew on each call, so every Play starts from an empty scene. It
        // returns once the reader runs out of lines.
        Program.Main(new[] { level });
        return output.ToString();
    }

    /// <summary>
    /// Trimming drops the trailing carriage return, and matching lines keep their printed order.
    /// </summary>
    static string[] Lines(string output, string pattern) =>
        output.Split('\n').Select(l => l.Trim()).Where(l => Regex.IsMatch(l, pattern)).ToArray();

    /// <summary>
    /// Said("gun: ", "Play G&amp;T|PlayOneShot fire") gives "gun: Play G&amp;T" and "gun:
    /// PlayOneShot fire".
    /// </summary>
    static string[] Said(string who, string what) => what.Split('|').Select(w => who + w).ToArray();

    [Fact]
    public void Gun_FiresSevenShotsThenClicksForReload()
    {
        // Each press is held for three frames: it still fires, or clicks, once.
        var o = Play("finalGun", new[] { MagIn, Slide }.Concat(Enumerable.Repeat(Trigger + " 3", 8)).ToArray());
        var shots = Enumerable.Repeat(Said("gun: ", "Play G&T|PlayOneShot fire"), 7).SelectMany(s => s);
        // The expected gun lines are a leading click, seven fire pairs, then two trailing clicks.
        Assert.Equal(Said("gun: ", "PlayOneShot click").Concat(shots).Concat(Said("gun: ", "PlayOneShot click|PlayOneShot click")), Lines(o, "^gun:"));
        Assert.Equal(Said("reload: SetActive ", "False|True|False|True|True"), Lines(o, "^reload:"));
    }

    [Fact]
    public void Gun_HoldsFireWithoutMagazineSlideOrTrigger()
    {
        // Dragging only to y 250 stays below the maxposition of 300, so the magazine never counts
        // as inserted.
        var shortOfMax = Play("AK-47", "drag 640 100 640 250", Slide, Trigger, "show gun");
        Assert.DoesNotContain("PlayOneShot", shortOfMax);
        // This text follows the field order that "show" prints, so magsin, gun and a must stay
        // adjacent.
        Assert.Contains("magsin=False, gun=gun, a=-1,", shortOfMax);
        Assert.DoesNotContain("G&T", Play("finalGun", MagIn, Trigger));
        // The touches at (640, 350) and (100, 600) both fall outside the TrigrButton box.
        Assert.DoesNotContain("G&T", Play("finalGun", MagIn, Slide, "touch 640 350", "touch 100 600"));
    }

    [Fact]
    public void Sniper_NeedsTheSlideBeforeEachShot()
    {
        var o = Play("Final-Sniper", MagIn, Slide, Trigger, Trigger, Slide, Trigger);
        // The second Trigger comes without a Slide first, so only the first and third presses
        // fire.
        Assert.Equal(2, Lines(o, "G&T").Length);
    }

    [Theory]
    [InlineData("finalGun", 0)]
    [InlineData("AK-47", -1)]
    [InlineData("Final-Sniper", -8)]
    [InlineData("Final-m18", -12)]
    public void Start_SetsAmmoPerLevel(string level, int a) => Assert.Contains($", a={a},", Play(level, "show gun"));

    [Fact]
    public void Preview_ButtonsPlayTheirClips()
    {
        // Clicks are measured from the bottom, but GUI.Button measures from the top, so y 700 on
        // the 720-high screen is 20 from the top.
        var o = Play("finalGun", "click 150 700", "click 230 700", "click 230 700", "frames 14", "click 350 700",
            "click 600 700", "show SG_HP", "show hands", "click 600 700", "show SG_HP", "show hands");
        Assert.Equal(Said("shotgun: ", "Play reloadStart|CrossFade reloadCycle|Play holster|Play draw|Play idle|Play runStart|CrossFade running"), Lines(o, "^shotgun:"));
        Assert.Equal(Said("Renderer: enabled=", "True|False|False|True"), Lines(o, "^Renderer:"));
    }

    [Fact]
    public void Preview_FireAlternatesThePumpClips()
    {
        // Each frame moves the clock by 0.1 s, so the 12 frames after a click give 1.2 s before
        // the next one.
        var o = Play("finalGun", "click 20 700", "frames 12", "click 20 700", "frames 12", "click 20 700", "frames 12");
        Assert.Equal(Said("shotgun: Play ", "fire|pump1|idle|fire|pump2|idle|fire|pump1|idle"), Lines(o, "^shotgun:"));
    }

    [Fact]
    public void Preview_AimNarrowsAndWidensTheViewAndAimShotAimsFirst()
    {
        var o = Play("finalGun", "click 400 700", "frames 14", "show Main Camera", "frames 30", "show Main Camera",
            "click 400 700", "frames 25", "show Main Camera");
        Assert.Equal(Said("Camera: fieldOfView=", "50, enabled=True|30, enabled=True|50, enabled=True"), Lines(o, "^Camera:"));
        o = Play("finalGun", "click 510 700", "frames 13", "click 510 700");
        Assert.Equal(new[] { "shotgun: Play aimIn", "Main Camera: Play camAimIn", "shotgun: Play aimFire", "shotgun: CrossFade aimPump",
            "shotgun: Play aimFire", "shotgun: CrossFade aimPump" }, Lines(o, "^(shotgun|Main Camera):"));
    }

    [Fact]
    public void Hand_CyclesThroughTheTutorialSteps()
    {
        var o = Play("finalGun", Enumerable.Repeat("send hand ForHand", 4).ToArray());
        // The fourth send wraps back to the first step.
        Assert.Equal(Said("hand: Play ", "forMag|forLoder|forTrig|forMag"), Lines(o, "^hand:"));
    }

    [Fact]
    public void Bomb_ShowsEachStageInTurn()
    {
        // The eight False lines come before any bomb line reads True, ahead of the sends' effects.
        var o = Play("finalGun", "send bomb ButtonDown", "send bomb Bom_first", "send bomb Bom_Sec");
        Assert.Equal(Said("", "bmb False|first False|lite False|second False|blst False|blst_sound False|inner False|btn_inner False"
            + "|bmb True|first True|first False|lite True|second True|bmb False|blst_sound True|blst True"),
            Lines(o, "^(?!shot|reload).*SetActive").Select(l => l.Replace(": SetActive", "")));
    }

    [Fact]
    public void Pistol_ShotSpawnsAtThePistolAndIsGoneASecondLater()
    {
        // The clone is still there after the ninth following frame and gone after the tenth.
        var o = Play("finalGun", "click 900 300", "frames 9", "show shot(Clone)", "frames 1", "show shot(Clone)");
        Assert.Contains("shot(Clone): Instantiate at (200.0, 400.0, 10.0)", o);
        // The range is 1 ± 0.2, the m_PinchRandom value Lay gives the shot.
        Assert.InRange(float.Parse(Regex.Match(o, @"pitch=([\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture), 0.8f, 1.2f);
        // Only the first "show" finds the clone, so one AudioSource line is printed.
        Assert.Single(Lines(o, "^AudioSource:"));
        Assert.EndsWith("shot(Clone): Destroy", o.Trim());
    }

    [Fact]
    public void Utils_ScaleToTheScreenAndSeeTheBackKeyInItsFrameOnly()
    {
        var o = Play("finalGun", "call Utils.getX 400", "call Utils.getY 240", "key Escape", "call Utils.isBackKeyPressed",
            "frames 1", "call Utils.isBackKeyPressed");
        // 400 becomes 640 and 240 becomes 360 on the stub's 1280 × 720 screen. A "call" runs no
        // frame, so the key set in the "key" frame is still seen, and the next frame clears it.
        Assert.Equal(Said("", "640|360|True|False"), Lines(o, "^([0-9]+|True|False)$"));
    }

    /// <summary>
    /// Matches the first word of every line the ad and dialog stubs print, plus
    /// Application.OpenURL.
    /// </summary>
    const string Ads = "^(Etcetera|AppTracker|CB|Admob|OpenURL)";

    [Fact]
    public void Ads_ReachTheirNetworksOnAndroid()
    {
        var o = Play("finalGun", "platform Android", "call AdsTest.InitializAds", "call AdsTest.LoadAdnetwork", "call AdsTest.LoadAdnetwork",
            "call AdsTest.LoadAdnetwork", "call AdsTest._ShowAdMobBanner", "call AdsTest._HideAdMobBanner True", "call AdsTest._HideAdMobBanner False",
            "call AdsTest._ShowAdmobIntertitial", "call AdsTest._ShowChartboostIntertitial", "call AdsTest._ShowLeadboltIntertestial",
            "call AdsTest._LoadChartboostGameOver", "call AdsTest.ExitDialog", "call AdsTest.MoreApps", "call AdsTest.RateUs");
        // The three LoadAdnetwork calls each print different lines. _HideAdMobBanner True and then
        // False print Hide and then Show.
        Assert.Equal(Said("", "EtceteraAndroid.initTTS|AppTrackerAndroid.startSession YOUR_LEADBOLT_APP_ID|AppTrackerAndroid.loadModuleToCache inapp"
            + "|CBExternal.init|AppTrackerAndroid.loadModule inapp|AdmobAd.LoadInterstitialAd False|AppTrackerAndroid.loadModule inapp"
            + "|AdmobAd.LoadBannerAd Universal_SmartBanner Bottom_Centered|AdmobAd.ShowBannerAd|AdmobAd.HideBannerAd|AdmobAd.ShowBannerAd"
            + "|AdmobAd.LoadInterstitialAd False|CBExternal.showInterstitial Default|AppTrackerAndroid.loadModule inapp"
            + "|CBExternal.cacheInterstitial Default|EtceteraAndroid.showAlert Alert Are You Sure You Want to Exit? Yes Not Now"
            + "|OpenURL market://search?q=pub:Dorvadex|OpenURL market://details?id=com.dorvadex.weapon.simulator.original"), Lines(o, Ads));
    }

    [Fact]
    public void Ads_StayQuietOffAndroid()
    {
        var o = Play("finalGun", "platform WindowsPlayer", "call AdsTest.InitializAds", "call AdsTest.LoadAdnetwork",
            "call AdsTest._ShowAdMobBanner", "call AdsTest._HideAdMobBanner True", "call AdsTest.RateUs");
        // On WindowsPlayer none of these calls reaches a network, a dialog or a URL.
        Assert.Empty(Lines(o, Ads));
    }
}
