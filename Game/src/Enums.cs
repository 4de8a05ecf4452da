/*
 * Named integer constants for level kinds, button actions, shop items and character body parts,
 * each member given an explicit value.
 */
using UnityEngine;

public enum LevelTypes
{
	Normal=0,
	Bullet=1,
	Vehicule=2,
	Catapulte=3
}

public enum ButtonTypes
{
	/// <summary>
	/// None is zero, so a default-initialized ButtonTypes value reads as None.
	/// </summary>
	None=0,
	Start=1,
	Pause=2,
	Quit=3,
	Ads=4,
	Shot=5,
	Continue=6,
	Reload=7,
	OtherGames=8,
	ShowLeaderboard=9,
	ShowAchievements=10,
	PlayerSelection=11,
	Next=12,
	GoogleLogout=13,
	NextPosition=14,
	PrevPosition=15,
	DestroyAlert=16,
	MoreOptionsMenu=17,
	Shop=18,
	StartAfterBonus=19,
	ToggleAfterBonus=20,
	IAP=21,
	GoWebsiteIdeas=22,
	ShowThanksScreen=23,
	TakeScreenshot=24,
	OpenScreenshots=25,
	ResetCharacterParametters=26,
	OpenCharacterSettings=27
}


public enum ShopItems{
	None = 0,
	Multiplier = 1,
	Bomb = 2
}

public enum BodyParts
{
	/// <summary>
	/// Zero is None here too, which is the default for unset fields.
	/// </summary>
	None = 0,
	Head = 1,
	Eye = 2,
	Body = 3,
	Arm = 4,
	Forearm = 5,
	Hand = 6,
	Leg = 7,
	Tibiat = 8,
	Foot = 9,
	Tongue = 10,
	BonnetNoel = 11,
	Ski = 12
}
