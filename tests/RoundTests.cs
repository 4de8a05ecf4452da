/*
 * These tests drive whole rounds through the game's own scenes and check the score, the end
 * window, the saved figures, diamonds and the daily streak that come out of them. Each test
 * prepares the save or PlayerPrefs where needed, calls Launch, starts a level, fires with
 * Tap("Shot") and feeds collisions with Hit, using Wait to let timed rules run. Most checks read
 * both the live Global state and the save that outlives the round.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>A round played to its end in the start's levels: hits, the end, its saves, diamonds, days.</summary>
public class RoundTests : GameSession
{
    [Fact]
    public void HitsScoreAfterTheShotUpToThePartLimitButNotOwnParts()
    {
        Launch();
        StartLevel(1);
        // A hit before the shot is fired must not score.
        Hit("Head", "Ground", 12);
        Assert.Equal(0, Global.score);

        Tap("Shot");
        // This hit of 12 gives 1200, and the same figure appears on screen while the stored best
        // is still 0, which is why the record banner shows.
        Hit("Head", "Ground", 12);
        Assert.Equal(1200, Global.score);
        Assert.Equal("1200", Text("ScoreText"));
        Assert.Equal("0", Text("MaxScoreText"));
        Assert.True(Shown("Global/NewRecord(Clone)"));
        // A hit whose target is the character's own part scores nothing.
        Hit("Foot", "Head", 30);
        Assert.Equal(1200, Global.score);
        // With the first head hit already counted, these hits only add points until the per-part
        // limit is reached, which brings the total to 1700 and the saved head count to the limit.
        for (int i = 0; i < Global.MAX_SAME_PART_HITED; i++)
            Hit("Head", "Ground", 1);
        Assert.Equal(1700, Global.score);
        Assert.Equal(Global.MAX_SAME_PART_HITED, save.GetHitPartByCharacter(Characters.Toon, BodyParts.Head));
    }

    [Fact]
    public void ChosenMultiplierRaisesThePointsAndIsSpentAtTheEnd()
    {
        // The multiplier must be owned before the bonus window can offer it, and starting from the
        // bonus window needs two seconds before the shot.
        save.ShopAddQuantity("Multiplier");
        Launch();
        Tap("Level1");
        Tap("BonusWindow/Multiplier");
        Tap("StartAfterBonus");
        Wait(2);
        Tap("Shot");
        Hit("Arm", "Ground", 10);
        // The expected 1100 includes the multiplier's raise on a hit of 10.
        Assert.Equal(1100, Global.score);
        Wait(Global.MAX_TIME_TO_END + 0.1f);
        // Once the round ends, the one multiplier owned is used up and no item stays chosen.
        Assert.Equal(0, save.ShopGetQuantity("Multiplier"));
        Assert.Equal(ShopItems.None, Global.currentItem);
    }

    [Fact]
    public void RoundEndsAfterTheLastHitOrAfterTheShotWhenNothingScored()
    {
        Launch();
        StartLevel(1);
        Tap("Shot");
        // With nothing scored, the end comes a blocked-time after the shot, so the window is still
        // hidden 0.2 seconds before that and shown 0.1 seconds after.
        Wait(Global.MAX_BLOCKED_TIME - 0.2f);
        Assert.False(Shown("PauseMenu/EndGameWindow"));
        Wait(0.3f);
        Assert.True(Shown("PauseMenu/EndGameWindow"));

        Tap("Reload");
        Tap("Shot");
        Hit("Leg", "Ground", 2);
        // The second hit comes a second later, and the end-time is counted from this last hit, not
        // from the first.
        Wait(1);
        Hit("Leg", "Ground", 2);
        Wait(Global.MAX_TIME_TO_END - 0.2f);
        Assert.False(Shown("PauseMenu/EndGameWindow"));
        Wait(0.3f);
        Assert.True(Shown("PauseMenu/EndGameWindow"));
    }

    [Fact]
    public void EndShowsSavesCountsAndUnlocksWithItsAlert()
    {
        // The stored best of 500 is below this round's 900, so the best must be replaced.
        save.SetScoreByLevel(1, 500);
        // Four earlier games on level 2 plus this round make five, enough here for size but not
        // for weight.
        for (int i = 0; i < 4; i++)
            save.SetLevelPlayed(2);
        Launch();
        StartLevel(1);
        Tap("Shot");
        Hit("Body", "Ground", 9);
        Wait(Global.MAX_TIME_TO_END + 0.1f);

        Assert.Equal("Level 1", Text("PauseMenu/EndGameWindow/Textes/LevelText"));
        Assert.Equal("900", Text("PauseMenu/EndGameWindow/Textes/ScoreText"));
        Assert.Equal("900", Text("PauseMenu/EndGameWindow/Textes/MaxScoreText"));
        Assert.Equal(900, save.GetScoreByLevel(1));
        Assert.Equal(5, save.GetGamesPlayed());
        Assert.Equal(1, save.GetLevelPlayed(1));
        Assert.True(save.IsUnlockedCharacterSettings(SliderControl.CharacterSettingTypes.Size));
        Assert.False(save.IsUnlockedCharacterSettings(SliderControl.CharacterSettingTypes.Weight));
        Assert.StartsWith("You can now edit the size", Text("UnlockAlert(Clone)/Window/Body"));

        Tap("Reload");
        Tap("Shot");
        Hit("Body", "Ground", 2);
        // Scoring 200 leaves the best at 900, and a sixth game brings no new alert.
        Wait(Global.MAX_TIME_TO_END + 0.1f);
        Assert.Equal("900", Text("PauseMenu/EndGameWindow/Textes/MaxScoreText"));
        Assert.Equal(6, save.GetGamesPlayed());
        Assert.False(Shown("UnlockAlert(Clone)"));

        // Three more saved games make nine, so this round ends by the blocked-time with ten, which
        // unlocks weight.
        for (int i = 0; i < 3; i++)
            save.SetLevelPlayed(2);
        Tap("Reload");
        Tap("Shot");
        Wait(Global.MAX_BLOCKED_TIME + 0.1f);
        Assert.True(save.IsUnlockedCharacterSettings(SliderControl.CharacterSettingTypes.Weight));
        Assert.StartsWith("You can now edit the weight", Text("UnlockAlert(Clone)/Window/Body"));
    }

    [Fact]
    public void DiamondTouchedIsTakenAndSaved()
    {
        Launch();
        StartLevel(1);
        // Touching a diamond removes it and adds one both to the save and to this round's count.
        Hit("Foot", "Diamond", 1);
        Assert.False(Shown("Diamond"));
        Assert.Equal(1, save.GetDiamonds());
        Assert.Equal(1, Global.diamondManager.roundDiamonds);
        Tap("Pause");
        Tap("Quit");
        Wait(2);
        // The menu shows the saved total after leaving the round.
        Assert.Equal("x1", Text("DiamondsText"));
    }

    [Fact]
    public void OpeningTheMenuCountsTheDaysInARow()
    {
        // The date is written in the form the save reads, set to yesterday so that opening the
        // menu extends the streak from 4 to 5.
        PlayerPrefs.SetString("LAST_DAY_OPENED", DateTime.Now.Date.AddDays(-1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        PlayerPrefs.SetInt("DAYS_IN_ROW", 4);
        Launch();
        Assert.Equal(5, PlayerPrefs.GetInt("DAYS_IN_ROW"));
    }
}
