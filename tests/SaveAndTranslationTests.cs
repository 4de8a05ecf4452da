/*
 * These tests check SaveManager's stored figures and the JSON translations directly, without
 * launching the game. xUnit builds a new instance for each test, so the constructor and Dispose
 * wipe PlayerPrefs and put the system language back to English before and after every test. That
 * way no saved value or language setting leaks from one test into the next. The Day helper writes
 * dates in the same form that the daily-streak test sets up by hand.
 */
using System;
using System.Globalization;
using Assets.Scripts.Translation;
using UnityEngine;
using Xunit;

/// <summary>The saved figures' rules and the translations.</summary>
public class SaveAndTranslationTests : IDisposable
{
    readonly SaveManager save = new SaveManager();

    public SaveAndTranslationTests()
    {
        // Every default checked below depends on PlayerPrefs being empty here.
        PlayerPrefs.DeleteAll();
        Application.systemLanguage = SystemLanguage.English;
    }

    public void Dispose()
    {
        PlayerPrefs.DeleteAll();
        Application.systemLanguage = SystemLanguage.English;
    }

    [Fact]
    public void DefaultsBeforeAnythingIsSaved()
    {
        Assert.Equal(Characters.Toon, save.GetCharacter());
        Assert.Equal(0, save.GetDiamonds());
        // An upgrade level starts at 1, not 0.
        Assert.Equal(1, save.GetUpgradeLevel("Bomb"));
        Assert.Equal(1, save.GetCurrentPageMenu());
        // Elephant's defaults differ from Toon's, so they show that defaults are chosen per
        // character.
        Assert.Equal(1.3f, save.GetSizeByCharacter(Characters.Elephant));
        Assert.Equal(1.5f, save.GetWeightByCharacter(Characters.Elephant));
        Assert.Equal(ColorHelper.GREY, save.GetColorByCharacter(Characters.Elephant));
        Assert.False(save.IsUnlockedCharacterSettings(SliderControl.CharacterSettingTypes.Size));
    }

    [Fact]
    public void CharacterSettingsAreKeptPerCharacter()
    {
        save.SetSizeByCharacter(Characters.Toon, 1.4f);
        save.SetWeightByCharacter(Characters.Toon, 0.9f);
        save.SetColorByCharacter(Characters.Toon, "FF7777");
        save.SetHitPartByCharacter(Characters.Toon, BodyParts.Head);
        // Two hits on the same part add up to a count of 2, and the count is kept apart for each
        // character and each part.
        save.SetHitPartByCharacter(Characters.Toon, BodyParts.Head);

        Assert.Equal(1.4f, save.GetSizeByCharacter(Characters.Toon));
        Assert.Equal(0.9f, save.GetWeightByCharacter(Characters.Toon));
        Assert.Equal("FF7777", save.GetColorByCharacter(Characters.Toon));
        Assert.Equal(2, save.GetHitPartByCharacter(Characters.Toon, BodyParts.Head));
        Assert.Equal(1.3f, save.GetSizeByCharacter(Characters.Elephant));
        Assert.Equal(0, save.GetHitPartByCharacter(Characters.Elephant, BodyParts.Head));
        Assert.Equal(0, save.GetHitPartByCharacter(Characters.Toon, BodyParts.Foot));
    }

    [Fact]
    public void LevelPlayedCountsForTheLevelAllRoundsAndTheCharacter()
    {
        // This game is counted for Toon, the character used while GAME_PLAYER is unset.
        save.SetLevelPlayed(2);
        // Switching the saved player makes the next two games count for Elephant, which gives Toon
        // 1, Elephant 2 and a total of 3.
        PlayerPrefs.SetString("GAME_PLAYER", Characters.Elephant);
        save.SetLevelPlayed(2);
        save.SetLevelPlayed(3);

        Assert.Equal(2, save.GetLevelPlayed(2));
        Assert.Equal(1, save.GetLevelPlayed(3));
        Assert.Equal(3, save.GetGamesPlayed());
        Assert.Equal(1, save.GetGamePlayedByCharacter(Characters.Toon));
        Assert.Equal(2, save.GetGamePlayedByCharacter(Characters.Elephant));
    }

    [Fact]
    public void ShopQuantitiesAndDiamonds()
    {
        save.ShopAddQuantity("Bomb");
        save.ShopAddQuantity("Bomb");
        // Two added and one taken away leave 1, and an item never added reads 0.
        save.ShopSubQuantity("Bomb");
        Assert.Equal(1, save.ShopGetQuantity("Bomb"));
        Assert.Equal(0, save.ShopGetQuantity("Multiplier"));

        save.AddDiamond();
        save.AddDiamond();
        save.SubstractDiamond(2);
        Assert.Equal(0, save.GetDiamonds());
    }

    [Fact]
    public void DaysInRowCountsTodayOnceAndStartsAgainAfterASkippedDay()
    {
        // With nothing saved, the first opening counts as day one, and asking again the same day
        // does not raise it.
        Assert.Equal(1, save.GetDaysInRow());
        Assert.Equal(1, save.GetDaysInRow());

        PlayerPrefs.SetString("LAST_DAY_OPENED", Day(-1));
        PlayerPrefs.SetInt("DAYS_IN_ROW", 4);
        Assert.Equal(5, save.GetDaysInRow());

        // A gap of two days breaks the streak, so the count goes back to 1 instead of 6.
        PlayerPrefs.SetString("LAST_DAY_OPENED", Day(-2));
        Assert.Equal(1, save.GetDaysInRow());
    }

    static string Day(int offset)
    {
        // The invariant culture keeps the yyyy-MM-dd text the same whatever the machine's locale.
        return DateTime.Now.Date.AddDays(offset).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
    }

    [Fact]
    public void TranslationFollowsTheSystemLanguage()
    {
        Assert.Equal("Level", new JsonTranslation().Get("level"));
        Application.systemLanguage = SystemLanguage.French;
        // The French translation is created only after the language has been changed.
        JsonTranslation french = new JsonTranslation();
        Assert.Equal("Niveau", french.Get("level"));
        // A key with no translation comes back unchanged.
        Assert.Equal("unknown", french.Get("unknown"));
    }
}
