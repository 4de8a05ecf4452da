using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// Everything the game saves, kept in PlayerPrefs. It holds no state of its own, so a copy made
/// with new (as the shop does) reads and writes the same values.
/// </summary>
public class SaveManager : MonoBehaviour {

    void Awake() {
        Global.save = this;
    }

    // Characters
    public string GetCharacter() {
        return PlayerPrefs.GetString("GAME_PLAYER", Characters.Toon);
    }

    // Diamonds
    public int GetDiamonds() {
        return PlayerPrefs.GetInt("DIAMONDS", 0);
    }

    public void AddDiamond() {
        PlayerPrefs.SetInt("DIAMONDS", GetDiamonds() + 1);
    }

    public void SubstractDiamond(int nb) {
        PlayerPrefs.SetInt("DIAMONDS", GetDiamonds() - nb);
    }

    // Scores and rounds
    public int GetScoreByLevel(int level) {
        return PlayerPrefs.GetInt("SCORE_LEVEL_" + level, 0);
    }

    public void SetScoreByLevel(int level, int score) {
        PlayerPrefs.SetInt("SCORE_LEVEL_" + level, score);
    }

    public int GetLevelPlayed(int level) {
        return PlayerPrefs.GetInt("LEVEL_PLAYED_" + level, 0);
    }

    /// <summary>
    /// Records a finished round: one more for the level, for all rounds, and for the current
    /// character.
    /// </summary>
    public void SetLevelPlayed(int level) {
        Increment("LEVEL_PLAYED_" + level);
        Increment("GAMES_PLAYED");
        Increment("GAMES_PLAYED_" + GetCharacter());
    }

    public int GetGamesPlayed() {
        return PlayerPrefs.GetInt("GAMES_PLAYED", 0);
    }

    public int GetGamePlayedByCharacter(string character) {
        return PlayerPrefs.GetInt("GAMES_PLAYED_" + character, 0);
    }

    public void SetHitPartByCharacter(string character, BodyParts part) {
        Increment("HIT_" + character + "_" + part);
    }

    public int GetHitPartByCharacter(string character, BodyParts part) {
        return PlayerPrefs.GetInt("HIT_" + character + "_" + part, 0);
    }

    /// <summary>
    /// Calendar days in a row on which the game was opened, today included. Reading it records
    /// today; a skipped day starts the count again at 1.
    /// </summary>
    public int GetDaysInRow() {
        DateTime today = DateTime.Now.Date;
        DateTime last;
        int days = PlayerPrefs.GetInt("DAYS_IN_ROW", 0);
        bool known = DateTime.TryParseExact(PlayerPrefs.GetString("LAST_DAY_OPENED", ""), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out last);

        if (!known || last < today.AddDays(-1) || last > today) {
            days = 1;
        }
        else if (last == today.AddDays(-1)) {
            days++;
        }
        PlayerPrefs.SetInt("DAYS_IN_ROW", days);
        PlayerPrefs.SetString("LAST_DAY_OPENED", today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        return days;
    }

    // Shop
    /// <summary>1-based: the shop reads its textures at level - 1.</summary>
    public int GetUpgradeLevel(string item) {
        return PlayerPrefs.GetInt("UPGRADE_" + item, 1);
    }

    public int ShopGetQuantity(string item) {
        return PlayerPrefs.GetInt("SHOP_" + item, 0);
    }

    public void ShopAddQuantity(string item) {
        Increment("SHOP_" + item);
    }

    public void ShopSubQuantity(string item) {
        PlayerPrefs.SetInt("SHOP_" + item, ShopGetQuantity(item) - 1);
    }

    // Menu
    public int GetCurrentPageMenu() {
        return PlayerPrefs.GetInt("CURRENT_PAGE_MENU", 1);
    }

    public void SetCurrentPageMenu(int page) {
        PlayerPrefs.SetInt("CURRENT_PAGE_MENU", page);
    }

    // Character settings
    public float GetSizeByCharacter(string character) {
        return PlayerPrefs.GetFloat("SIZE_" + character, SizeHelper.GetDefaultSizeByCharacter(character));
    }

    public void SetSizeByCharacter(string character, float size) {
        PlayerPrefs.SetFloat("SIZE_" + character, size);
    }

    public float GetWeightByCharacter(string character) {
        return PlayerPrefs.GetFloat("WEIGHT_" + character, WeightHelper.GetDefaultWeightByCharacter(character));
    }

    public void SetWeightByCharacter(string character, float weight) {
        PlayerPrefs.SetFloat("WEIGHT_" + character, weight);
    }

    /// <summary>The colour as a six-digit hex string, as SliderColors saves it.</summary>
    public string GetColorByCharacter(string character) {
        return PlayerPrefs.GetString("COLOR_" + character, ColorHelper.ColorToHex(ColorHelper.GetDefaultColorByCharacter(character)));
    }

    public void SetColorByCharacter(string character, string hex) {
        PlayerPrefs.SetString("COLOR_" + character, hex);
    }

    /// <summary>Each setting stays locked until it is unlocked.</summary>
    public bool IsUnlockedCharacterSettings(SliderControl.CharacterSettingTypes type) {
        return PlayerPrefs.GetInt("UNLOCKED_" + type, 0) == 1;
    }

    public void UnlockCharacterSettings(SliderControl.CharacterSettingTypes type) {
        PlayerPrefs.SetInt("UNLOCKED_" + type, 1);
    }

    void Increment(string key) {
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + 1);
    }
}
