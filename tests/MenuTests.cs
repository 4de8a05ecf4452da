/*
 * Exercises the menu scene; the constructor launches "_Menu", so each test starts on a freshly
 * loaded menu with the state GameSession resets. Tests tap buttons and let time pass for the
 * slides. They read the result from object positions, the saved page, the online reports in
 * Local.Reported and the lines in Host.Log. Reopening the menu goes through the Thanks scene and
 * its Quit button, which reloads "_Menu" after a two-second wait.
 */
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu's jobs, played from the start's "_Menu".</summary>
public class MenuTests : GameSession
{
    public MenuTests() { Launch(); }

    [Fact]
    public void LevelPagesMoveAndTheMenuReopensOnTheSavedPage()
    {
        // The menu opens on the first of two pages, so only NextPage is shown.
        Assert.False(Shown("PreviousPage"));
        Tap("NextPage");
        // PreviousPage is tapped while the slide to page two is still running and is expected to
        // be ignored, which leaves the levels at x -10.
        Tap("PreviousPage");
        Wait(0.5f);
        Near(-10, GameObject.Find("Levels").transform.position.x);
        Assert.True(Shown("PreviousPage"));
        Assert.False(Shown("NextPage"));

        Tap("ShowThanksScreen");
        Tap("Quit");
        Wait(2);
        Assert.Equal("_Menu", Host.SceneName);
        // The reopened menu starts on the saved second page without sliding there.
        Near(-10, GameObject.Find("Levels").transform.position.x);
        Wait(0.5f);
        Tap("PreviousPage");
        Wait(0.5f);
        Near(0, GameObject.Find("Levels").transform.position.x);
        // Back on the first page the saved page reads 1, so pages are counted from 1.
        Assert.Equal(1, save.GetCurrentPageMenu());

        // With game time stopped and no SaveManager, the slide is still expected to finish within
        // half a second and clear Global.isMenuMove, so it runs on unscaled time and needs no
        // save.
        Time.timeScale = 0;
        Global.save = null;
        Tap("NextPage");
        Wait(0.5f);
        Near(-10, GameObject.Find("Levels").transform.position.x);
        Assert.False(Global.isMenuMove);
        Assert.True(Shown("PreviousPage"));
    }

    [Fact]
    public void MoreOptionsSlideOpenAndShut()
    {
        Tap("MoreOptionsButton");
        // The second tap comes while the panel is still opening and is expected to be ignored, so
        // after 0.3 s the panel is open at y 5 with its button turned 180 degrees.
        Tap("MoreOptionsButton");
        Wait(0.3f);
        Near(5, GameObject.Find("MoreOptions").transform.position.y);
        Near(180, GameObject.Find("MoreOptionsButton").transform.eulerAngles.z);
        Tap("MoreOptionsButton");
        Wait(0.3f);
        Near(0, GameObject.Find("MoreOptions").transform.position.y);
    }

    [Fact]
    public void OnlineReportsOnceWithValidIdsAndScores()
    {
        const string achievement = "ACHIEVEMENT_0000001", board = "LEADERBOARD_000001";
        // The board id has 18 characters, and so does the achievement id once its first letter is
        // cut; the full 19-character achievement id is expected to be rejected.
        Assert.Equal(18, board.Length);
        Global.googlePlay.Report(GooglePlay.ReportType.Achievements, achievement.Substring(1));
        Global.googlePlay.Report(GooglePlay.ReportType.Achievements, achievement.Substring(1));
        Global.googlePlay.Report(GooglePlay.ReportType.Achievements, achievement);
        Global.score = 1200;
        Global.googlePlay.Report(GooglePlay.ReportType.Leaderboard, board);
        Global.score = Global.LIMIT_HACK_MAX_SCORE;
        Global.googlePlay.Report(GooglePlay.ReportType.Leaderboard, board);
        // Only two reports get through: the 18-character achievement, sent once despite two calls,
        // and the score of 1200; a score at Global.LIMIT_HACK_MAX_SCORE is not reported.
        Assert.Equal(new[] { "achievement " + achievement.Substring(1), "score 1200 " + board }, Local.Reported);

        Tap("ShowLeaderboard");
        Assert.True(Logged("scores: score 1200 " + board));
    }

    [Fact]
    public void FailedSignInWaitsFourHoursBeforeTryingAgain()
    {
        Tap("GoogleLogout");
        Local.Reachable = false;
        ReopenMenu();
        // A failed sign-in stores its time in PlayerPrefs.
        Assert.True(PlayerPrefs.GetInt("LAST_TIME_GOOGLE_PLAY_FAILED_2") > 0);

        Local.Reachable = true;
        ReopenMenu();
        Assert.False(Social.localUser.authenticated);
        // This achievement id has the accepted 18 characters, so only the missing sign-in keeps it
        // out of the reports.
        Global.googlePlay.Report(GooglePlay.ReportType.Achievements, "ACHIEVEMENT_000002");
        Assert.Empty(Local.Reported);

        // Moving the stored failure time back by 4 × 3600 = 14400 seconds puts it four hours in
        // the past, after which reopening the menu signs in again.
        PlayerPrefs.SetInt("LAST_TIME_GOOGLE_PLAY_FAILED_2", PlayerPrefs.GetInt("LAST_TIME_GOOGLE_PLAY_FAILED_2") - 4 * 3600);
        ReopenMenu();
        Assert.True(Social.localUser.authenticated);
    }

    /// <summary>
    /// The Thanks scene's Quit loads a fresh "_Menu", which takes the two seconds of waiting.
    /// </summary>
    void ReopenMenu()
    {
        Tap("ShowThanksScreen");
        Tap("Quit");
        Wait(2);
    }

    [Fact]
    public void AdShowsNothingAndTheNextOneLoads()
    {
        GoogleMobileAds.Api.InterstitialAd before = Global.interstitial;
        Tap("Ads");
        Assert.True(Logged("shown: the stand-in shows no ad"));
        // Showing an ad is expected to replace Global.interstitial with a newly loaded one.
        Assert.NotSame(before, Global.interstitial);
    }

    [Fact]
    public void PurchaseAnswersUnpaid()
    {
        Tap("IAP");
        Assert.True(Logged("Try purchase... 'True'"));
        Assert.True(Logged("OnPurchaseFailedEvent:unpaid"));
        // The purchase is expected to be tried and then fail as unpaid, never reaching the bought
        // step.
        Assert.False(Logged("bought"));
    }

    [Fact]
    public void AlertIsShownOnceAndHoldsTheOtherButtons()
    {
        Global.alert.Display("welcome", "en", true);
        // One frame runs so the alert from Display exists before it is looked for.
        Host.Frame();
        Assert.True(Shown("Alert(Clone)/Window/Body"));
        Tap("Ads");
        // While the alert is open, taps on the other buttons are expected to do nothing.
        Assert.False(Logged("[ads]"));
        Tap("Alert(Clone)/Window/Close");
        Assert.False(Shown("Alert(Clone)"));
        Assert.False(Global.hasAlert);

        // The same alert displayed again is expected to stay hidden, since it is shown only once.
        Global.alert.Display("welcome", "en", true);
        Host.Frame();
        Assert.False(Shown("Alert(Clone)"));
    }

    [Fact]
    public void OutsideLinksOpenAndTheThanksScreenShows()
    {
        Tap("OtherGames");
        Tap("OpenScreenshots");
        // Each of the two outside links is expected to log one engine URL open.
        Assert.Equal(2, Host.Log.Count(line => line.StartsWith("[engine] open URL")));
        Tap("ShowThanksScreen");
        Assert.Equal("Thanks", Host.SceneName);
    }
}
