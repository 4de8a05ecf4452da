/*
 * Collects the identifier strings for achievements and leaderboards as static readonly fields;
 * each value is its field name with an ACHIEVEMENT_ID_ or LEADERBOARD_ID_ prefix. GetLeaderboard
 * is the only logic here. It turns a level number into the matching per-level leaderboard string
 * and falls back to Leaderbord_Global for any number outside 1 to 30. No code in this class reads
 * the achievement fields, so other code refers to them directly by name.
 */
using UnityEngine;

/// <summary>
/// Every member is static, so nothing here uses the MonoBehaviour instance; read the fields through
/// the class name.
/// </summary>
public class GoogleID : MonoBehaviour {

    // Achievements
    public static readonly string PlayedGames_1 = "ACHIEVEMENT_ID_PlayedGames_1";
    /// <summary>
    /// The PlayedGames group has six tiers, 1, 5, 10, 15, 50 and 100. Each tier is its own string,
    /// and no code here picks a tier from a count.
    /// </summary>
    public static readonly string PlayedGames_5 = "ACHIEVEMENT_ID_PlayedGames_5";
    public static readonly string PlayedGames_10 = "ACHIEVEMENT_ID_PlayedGames_10";
    public static readonly string PlayedGames_15 = "ACHIEVEMENT_ID_PlayedGames_15";
    public static readonly string PlayedGames_50 = "ACHIEVEMENT_ID_PlayedGames_50";
    public static readonly string PlayedGames_100 = "ACHIEVEMENT_ID_PlayedGames_100";

    /// <summary>
    /// There are seven score thresholds from 10k to 200k, with uneven gaps above 50k; no method
    /// here maps a score to one of them.
    /// </summary>
    public static readonly string Score_10k = "ACHIEVEMENT_ID_Score_10k";
    public static readonly string Score_20k = "ACHIEVEMENT_ID_Score_20k";
    public static readonly string Score_30k = "ACHIEVEMENT_ID_Score_30k";
    public static readonly string Score_50k = "ACHIEVEMENT_ID_Score_50k";
    public static readonly string Score_100k = "ACHIEVEMENT_ID_Score_100k";
    public static readonly string Score_150k = "ACHIEVEMENT_ID_Score_150k";
    public static readonly string Score_200k = "ACHIEVEMENT_ID_Score_200k";

    /// <summary>
    /// PlayedWith groups exist for five characters, each with tiers of 20, 50 and 100. Birdie and
    /// Prankster, which ColorHelper knows by name, have none.
    /// </summary>
    public static readonly string PlayedWithToon_20 = "ACHIEVEMENT_ID_PlayedWithToon_20";
    public static readonly string PlayedWithToon_50 = "ACHIEVEMENT_ID_PlayedWithToon_50";
    public static readonly string PlayedWithToon_100 = "ACHIEVEMENT_ID_PlayedWithToon_100";

    public static readonly string PlayedWithElephant_20 = "ACHIEVEMENT_ID_PlayedWithElephant_20";
    public static readonly string PlayedWithElephant_50 = "ACHIEVEMENT_ID_PlayedWithElephant_50";
    public static readonly string PlayedWithElephant_100 = "ACHIEVEMENT_ID_PlayedWithElephant_100";

    /// <summary>
    /// BeerMan is written without the space used in the "Beer Man" character name in the helper
    /// classes, so that name cannot be joined straight into a field lookup.
    /// </summary>
    public static readonly string PlayedWithBeerMan_20 = "ACHIEVEMENT_ID_PlayedWithBeerMan_20";
    public static readonly string PlayedWithBeerMan_50 = "ACHIEVEMENT_ID_PlayedWithBeerMan_50";
    public static readonly string PlayedWithBeerMan_100 = "ACHIEVEMENT_ID_PlayedWithBeerMan_100";

    public static readonly string PlayedWithOctopus_20 = "ACHIEVEMENT_ID_PlayedWithOctopus_20";
    public static readonly string PlayedWithOctopus_50 = "ACHIEVEMENT_ID_PlayedWithOctopus_50";
    public static readonly string PlayedWithOctopus_100 = "ACHIEVEMENT_ID_PlayedWithOctopus_100";

    /// <summary>
    /// Snake completes the five PlayedWith groups; nothing here maps a character name to these
    /// fields.
    /// </summary>
    public static readonly string PlayedWithSnake_20 = "ACHIEVEMENT_ID_PlayedWithSnake_20";
    public static readonly string PlayedWithSnake_50 = "ACHIEVEMENT_ID_PlayedWithSnake_50";
    public static readonly string PlayedWithSnake_100 = "ACHIEVEMENT_ID_PlayedWithSnake_100";

    /// <summary>
    /// Five one-off identifiers, one for each character that has a PlayedWith group, each pairing
    /// the character with a body part.
    /// </summary>
    public static readonly string ToonFoot = "ACHIEVEMENT_ID_ToonFoot";
    public static readonly string ElephantHead = "ACHIEVEMENT_ID_ElephantHead";
    public static readonly string BeerManBody = "ACHIEVEMENT_ID_BeerManBody";
    public static readonly string OctopusBody = "ACHIEVEMENT_ID_OctopusBody";
    public static readonly string SnakeTongue = "ACHIEVEMENT_ID_SnakeTongue";

    /// <summary>
    /// In the twenty-times variants, four characters use Head and Snake uses Tongue. ElephantHead
    /// appears both here and as a one-off above.
    /// </summary>
    public static readonly string ToonHead_20Times = "ACHIEVEMENT_ID_ToonHead_20Times";
    public static readonly string ElephantHead_20Times = "ACHIEVEMENT_ID_ElephantHead_20Times";
    public static readonly string BeerManHead_20Times = "ACHIEVEMENT_ID_BeerManHead_20Times";
    public static readonly string OctopusHead_20Times = "ACHIEVEMENT_ID_OctopusHead_20Times";
    public static readonly string SnakeTongue_20Times = "ACHIEVEMENT_ID_SnakeTongue_20Times";

    /// <summary>
    /// Six streak tiers from 5 to 30, stepping by 5.
    /// </summary>
    public static readonly string DaysInARow_5 = "ACHIEVEMENT_ID_DaysInARow_5";
    public static readonly string DaysInARow_10 = "ACHIEVEMENT_ID_DaysInARow_10";
    public static readonly string DaysInARow_15 = "ACHIEVEMENT_ID_DaysInARow_15";
    public static readonly string DaysInARow_20 = "ACHIEVEMENT_ID_DaysInARow_20";
    public static readonly string DaysInARow_25 = "ACHIEVEMENT_ID_DaysInARow_25";
    public static readonly string DaysInARow_30 = "ACHIEVEMENT_ID_DaysInARow_30";

    /// <summary>
    /// Per-level identifiers exist for levels 1 to 13 only, while leaderboards go up to 30, so
    /// levels 14 and above have no LevelNPlayed10 string.
    /// </summary>
    public static readonly string Level1Played10 = "ACHIEVEMENT_ID_Level1Played10";
    public static readonly string Level2Played10 = "ACHIEVEMENT_ID_Level2Played10";
    public static readonly string Level3Played10 = "ACHIEVEMENT_ID_Level3Played10";
    public static readonly string Level4Played10 = "ACHIEVEMENT_ID_Level4Played10";
    public static readonly string Level5Played10 = "ACHIEVEMENT_ID_Level5Played10";
    public static readonly string Level6Played10 = "ACHIEVEMENT_ID_Level6Played10";
    public static readonly string Level7Played10 = "ACHIEVEMENT_ID_Level7Played10";
    public static readonly string Level8Played10 = "ACHIEVEMENT_ID_Level8Played10";
    public static readonly string Level9Played10 = "ACHIEVEMENT_ID_Level9Played10";
    public static readonly string Level10Played10 = "ACHIEVEMENT_ID_Level10Played10";
    public static readonly string Level11Played10 = "ACHIEVEMENT_ID_Level11Played10";
    public static readonly string Level12Played10 = "ACHIEVEMENT_ID_Level12Played10";
    public static readonly string Level13Played10 = "ACHIEVEMENT_ID_Level13Played10";

    /// <summary>
    /// GetLeaderboard returns this board for any level outside 1 to 30. The Leaderbord spelling is
    /// part of the field names, so references must match it.
    /// </summary>
    public static readonly string Leaderbord_Global = "LEADERBOARD_ID_Global";
    /// <summary>
    /// Thirty per-level boards, Lvl1 to Lvl30, each matched by its own case in GetLeaderboard.
    /// </summary>
    public static readonly string Leaderbord_Lvl1 = "LEADERBOARD_ID_Lvl1";
    public static readonly string Leaderbord_Lvl2 = "LEADERBOARD_ID_Lvl2";
    public static readonly string Leaderbord_Lvl3 = "LEADERBOARD_ID_Lvl3";
    public static readonly string Leaderbord_Lvl4 = "LEADERBOARD_ID_Lvl4";
    public static readonly string Leaderbord_Lvl5 = "LEADERBOARD_ID_Lvl5";
    public static readonly string Leaderbord_Lvl6 = "LEADERBOARD_ID_Lvl6";
    public static readonly string Leaderbord_Lvl7 = "LEADERBOARD_ID_Lvl7";
    public static readonly string Leaderbord_Lvl8 = "LEADERBOARD_ID_Lvl8";
    public static readonly string Leaderbord_Lvl9 = "LEADERBOARD_ID_Lvl9";
    public static readonly string Leaderbord_Lvl10 = "LEADERBOARD_ID_Lvl10";
    public static readonly string Leaderbord_Lvl11 = "LEADERBOARD_ID_Lvl11";
    public static readonly string Leaderbord_Lvl12 = "LEADERBOARD_ID_Lvl12";
    public static readonly string Leaderbord_Lvl13 = "LEADERBOARD_ID_Lvl13";
    public static readonly string Leaderbord_Lvl14 = "LEADERBOARD_ID_Lvl14";
    public static readonly string Leaderbord_Lvl15 = "LEADERBOARD_ID_Lvl15";
    public static readonly string Leaderbord_Lvl16 = "LEADERBOARD_ID_Lvl16";
    public static readonly string Leaderbord_Lvl17 = "LEADERBOARD_ID_Lvl17"; 
    public static readonly string Leaderbord_Lvl18 = "LEADERBOARD_ID_Lvl18";
    public static readonly string Leaderbord_Lvl19 = "LEADERBOARD_ID_Lvl19";
    public static readonly string Leaderbord_Lvl20 = "LEADERBOARD_ID_Lvl20";
    public static readonly string Leaderbord_Lvl21 = "LEADERBOARD_ID_Lvl21";
    public static readonly string Leaderbord_Lvl22 = "LEADERBOARD_ID_Lvl22";
    public static readonly string Leaderbord_Lvl23 = "LEADERBOARD_ID_Lvl23";
    public static readonly string Leaderbord_Lvl24 = "LEADERBOARD_ID_Lvl24";
    public static readonly string Leaderbord_Lvl25 = "LEADERBOARD_ID_Lvl25";
    public static readonly string Leaderbord_Lvl26 = "LEADERBOARD_ID_Lvl26";
    public static readonly string Leaderbord_Lvl27 = "LEADERBOARD_ID_Lvl27";
    public static readonly string Leaderbord_Lvl28 = "LEADERBOARD_ID_Lvl28";
    public static readonly string Leaderbord_Lvl29 = "LEADERBOARD_ID_Lvl29";
    public static readonly string Leaderbord_Lvl30 = "LEADERBOARD_ID_Lvl30";

    /// <summary>
    /// Three diamond milestones: 1, 5 and 20.
    /// </summary>
    public static readonly string Obtained1Diamonds = "ACHIEVEMENT_ID_Obtained1Diamonds";
    public static readonly string Obtained5Diamonds = "ACHIEVEMENT_ID_Obtained5Diamonds";
    public static readonly string Obtained20Diamonds = "ACHIEVEMENT_ID_Obtained20Diamonds";

    /// <summary>
    /// The shop group holds opening the shop plus first-purchase and fifth-purchase tiers.
    /// </summary>
    public static readonly string OpenTheShop = "ACHIEVEMENT_ID_OpenTheShop";
    public static readonly string BuyItem1 = "ACHIEVEMENT_ID_BuyItem1";
    public static readonly string BuyItem5 = "ACHIEVEMENT_ID_BuyItem5";

    /// <summary>
    /// Four identifiers for the multiplier and bomb items: one pair for buying each item and one
    /// pair for finishing with each.
    /// </summary>
    public static readonly string Buy1Multiplier = "ACHIEVEMENT_ID_Buy1Multiplier";
    public static readonly string Buy1Bomb = "ACHIEVEMENT_ID_Buy1Bomb";
    public static readonly string FinishWithMultiplier = "ACHIEVEMENT_ID_FinishWithMultiplier";
    public static readonly string FinishWithBomb = "ACHIEVEMENT_ID_FinishWithBomb";

    // ChristmasAchievements
    public static readonly string MerryChristmas = "ACHIEVEMENT_ID_MerryChristmas";
    /// <summary>
    /// There are four seasonal identifiers in total, counting MerryChristmas above; only Toon and
    /// Elephant have a ChristmasHat_20 variant.
    /// </summary>
    public static readonly string HitTheChristmasHat = "ACHIEVEMENT_ID_HitTheChristmasHat";
    public static readonly string ToonsChristmasHat_20 = "ACHIEVEMENT_ID_ToonsChristmasHat_20";
    public static readonly string ElephantChristmasHat_20 = "ACHIEVEMENT_ID_ElephantChristmasHat_20";

    // LeaderBoards

    public static string GetLeaderboard(int level)
    {
        // Maps a level to its board by explicit cases. GetLeaderboard(7) returns Leaderbord_Lvl7,
        // while 0, negative numbers and numbers of 31 or more return Leaderbord_Global.
        switch (level)
        {
            case 1:
                return  Leaderbord_Lvl1;
            case 2:
                return  Leaderbord_Lvl2;
            case 3:
                return  Leaderbord_Lvl3;
            case 4:
                return  Leaderbord_Lvl4;
            case 5:
                return  Leaderbord_Lvl5;
            case 6:
                return  Leaderbord_Lvl6;
            case 7:
                return  Leaderbord_Lvl7;
            case 8:
                return  Leaderbord_Lvl8;
            case 9:
                return  Leaderbord_Lvl9;
            // The cases run without gaps from 1 to 30, so adding a level needs both a new field
            // and a new case here.
            case 10:
                return Leaderbord_Lvl10;
            case 11:
                return Leaderbord_Lvl11;
            case 12:
                return Leaderbord_Lvl12;
            case 13:
                return Leaderbord_Lvl13;
            case 14:
                return Leaderbord_Lvl14;
            case 15:
                return Leaderbord_Lvl15;
            case 16:
                return Leaderbord_Lvl16;
            case 17:
                return Leaderbord_Lvl17;
            case 18:
                return Leaderbord_Lvl18;
            case 19:
                return Leaderbord_Lvl19;
			case 20:
				return Leaderbord_Lvl20;
			case 21:
				return Leaderbord_Lvl21;
			case 22:
				return Leaderbord_Lvl22;
			case 23:
			 	return Leaderbord_Lvl23;
			case 24:
				return Leaderbord_Lvl24;
			case 25:
				return Leaderbord_Lvl25;
			case 26:
				return Leaderbord_Lvl26;
			case 27:
				return Leaderbord_Lvl27;
			case 28:
				return Leaderbord_Lvl28;
			case 29:
				return Leaderbord_Lvl29;
			case 30:
				return Leaderbord_Lvl30;
			// The default is also the overall board, so an out-of-range level yields the global
			// board's string instead of failing.
			default: 
				return Leaderbord_Global;
        }
    }

}
