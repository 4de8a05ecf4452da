/*
 * Plays each level's flows from the menu through GameSession's helpers. A test launches the menu,
 * starts a level by tapping its button and the bonus chooser's start, and waits out the overlay.
 * It then taps the level's buttons, fires collisions with Hit and lets time pass with Wait.
 * Results are read from the scene name, the Global statics, the puppet's rigidbody and the texts
 * found by path. Launch must come before any tap, since the buttons exist only once "_Menu" is
 * loaded, and every test begins from the state the GameSession constructor resets.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The levels' jobs: starting, pausing, reloading, moving on, quitting, shooting.</summary>
public class LevelTests : GameSession
{
    [Fact]
    public void LevelStartsThroughTheBonusChooserAndTheLoadingOverlay()
    {
        Launch();
        Tap("Level2");
        Assert.True(Shown("BonusWindow/StartAfterBonus"));
        Tap("StartAfterBonus");
        Assert.True(Shown("Global/LoadingScreen(Clone)/Loading/Text"));
        // Right after the tap the menu scene is still loaded under the overlay; the level replaces
        // it only once the two seconds have passed.
        Assert.Equal("_Menu", Host.SceneName);
        Wait(2);
        Assert.Equal("Level2", Host.SceneName);
        Assert.Equal(2, Global.level);
        Assert.False(Shown("Global/LoadingScreen(Clone)"));
        Assert.True(Shown("Toon(Clone)/Bones/Body"));
        // Global.puppet is expected to be the very transform of the spawned toon's Body, the same
        // one GameObject.Find returns.
        Assert.Same(GameObject.Find("Body").transform, Global.puppet);
    }

    [Fact]
    public void NextGoesToTheFollowingLevelAndPastTheLastBackToTheMenu()
    {
        Launch();
        StartLevel(3);
        // Level4 is the last level: its Next leads back to "_Menu", and Global.level still reads 4
        // there, so leaving past the end keeps the last level number.
        foreach (string next in new[] { "Level4", "_Menu" })
        {
            Tap("Shot");
            Wait(Global.MAX_BLOCKED_TIME + 0.1f);
            Tap("Next");
            Wait(2);
            Assert.Equal(next, Host.SceneName);
            Assert.Equal(4, Global.level);
        }
        // The menu reached from the last level starts levels as the first launch does; a single
        // head hit at speed 12 is expected to give a final score of 1200 once
        // Global.MAX_TIME_TO_END has passed.
        StartLevel(1);
        Tap("Shot");
        Hit("Head", "Ground", 12);
        Wait(Global.MAX_TIME_TO_END + 0.1f);
        Assert.Equal("1200", Text("PauseMenu/EndGameWindow/Textes/ScoreText"));
    }

    [Fact]
    public void PauseAndContinueWithTheTranslatedLevelText()
    {
        // Set before Launch so that every scene is built with French as the system language.
        Application.systemLanguage = SystemLanguage.French;
        Launch();
        StartLevel(1);
        Tap("Pause");
        // Pausing stops game time and hides the shot button; Continue restores both and clears
        // Global.isMenu.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Niveau 1", Text("PauseMenu/MenuWindow/Textes/LevelText"));
        Assert.False(Shown("Shot"));
        Tap("Continue");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("Shot"));
        Assert.False(Global.isMenu);
    }

    [Fact]
    public void ReloadRestartsTheLevel()
    {
        Launch();
        StartLevel(1);
        Tap("Shot");
        Hit("Head", "Ground", 5);
        Tap("Pause");
        Tap("Reload");
        // Unlike Next and Quit, Reload needs no wait: the level is back at once, with the score,
        // the shot flag, the paused time scale and the puppet's kinematic state all at their
        // starting values.
        Assert.Equal("Level1", Host.SceneName);
        Assert.Equal(0, Global.score);
        Assert.False(Global.hasShot);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("Shot"));
        Assert.True(Global.puppet.rigidbody.isKinematic);
    }

    [Fact]
    public void QuitReturnsToAFreshMenu()
    {
        Launch();
        GameObject first = GameObject.Find("Global");
        StartLevel(1);
        Tap("Pause");
        Tap("Quit");
        Wait(2);
        Assert.Equal("_Menu", Host.SceneName);
        // Checked with == rather than Assert.Null: the old reference is not null in C#, but the
        // engine's equality reports a destroyed object as null, so this proves the first Global
        // was destroyed and a new one built.
        Assert.True(first == null);
        Assert.NotNull(GameObject.Find("Global"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void StartPositionChangesBeforeTheShotAndItsButtonsHideAfterIt()
    {
        Launch();
        StartLevel(1);
        Assert.False(Shown("NextPosition"));
        Tap("Pause");
        Tap("Reload");
        Tap("NextPosition");
        Near(3, GameObject.Find("Toon(Clone)").transform.position.x);
        // With exactly two start positions, one step forward to x 3 and two steps back land on x 3
        // again, so stepping wraps around at the ends: index 1, then 0, then 1.
        Tap("PrevPosition");
        Tap("PrevPosition");
        Near(3, GameObject.Find("Toon(Clone)").transform.position.x);
        // The added start at x -3 becomes index 2, so one more forward step from index 1 reaches
        // it.
        Global.puppetLoad.startPositions.Add(new GameObject("Start3").transform);
        Global.puppetLoad.startPositions[2].position = new Vector3(-3, 0, 0);
        GameObject.Find("NextPosition").GetComponent<Buttons>().SelectPuppetPosition(true);
        Near(-3, GameObject.Find("Toon(Clone)").transform.position.x);

        Tap("Shot");
        Assert.False(Shown("NextPosition"));
        Assert.False(Shown("PrevPosition"));
        // Once the shot is taken, a direct call to NextPosition is expected to leave the puppet
        // near x -3, so the start position is locked after the shot.
        Global.puppetLoad.NextPosition();
        Assert.True(GameObject.Find("Toon(Clone)").transform.position.x < -2);
    }

    [Theory]
    [InlineData(1, null)]
    [InlineData(2, "Bullet")]
    [InlineData(3, "Vehicle")]
    [InlineData(4, null)]
    public void ShotOfEachLevelTypeGivesThePuppetItsForce(int level, string hitBy)
    {
        Launch();
        StartLevel(level);
        // A level's type is its number minus one, so level 1 is LevelTypes value 0.
        Assert.Equal(Global.puppetLoad.gameType, (LevelTypes)(level - 1));
        Tap("Shot");
        Wait(0.6f);
        if (hitBy != null)
            Hit("Body", hitBy, 10);
        // The z speed after the launch, or after the bullet or vehicle hit on levels 2 and 3, must
        // not change when the vehicle then hits the head on level 3.
        float launched = Global.puppet.rigidbody.velocity.z;
        if (level == 3)
            Hit("Head", hitBy, 10);
        Near(launched, Global.puppet.rigidbody.velocity.z);
        if (level == 4)
            Near(Global.forcePower * 1.5f / Global.stats.weigth * Time.fixedDeltaTime, launched);
        Assert.True(Global.puppet.rigidbody.velocity.z > 20, "velocity " + Global.puppet.rigidbody.velocity);
        Assert.False(Global.puppet.rigidbody.isKinematic);
        Assert.Equal(new Vector3(0, -9.81f, 0), Physics.gravity);
    }

    [Fact]
    public void BombBonusThrowsThePuppetUpAndIsSpent()
    {
        // Picks the bomb in the bonus chooser; its button is expected to appear only after the
        // shot, not when the level starts.
        void ShootWithTheBomb()
        {
            Tap("Level1");
            Tap("BonusWindow/Bomb");
            Assert.True(Shown("BonusWindow/Bomb/Check"));
            Tap("StartAfterBonus");
            Wait(2);
            Assert.False(Shown("Global/BonusButton"));
            Tap("Shot");
            Assert.True(Shown("Global/BonusButton"));
        }
        // One bomb is put in stock before the menu opens.
        save.ShopAddQuantity("Bomb");
        Launch();
        ShootWithTheBomb();
        // Left unused: the button goes with the round, and the next level neither shows nor spends it.
        Wait(Global.MAX_BLOCKED_TIME + 0.1f);
        Assert.False(Shown("Global/BonusButton"));
        Tap("Next");
        Wait(2);
        Assert.False(Shown("Global/BonusButton"));
        Tap("Shot");
        Assert.False(Shown("Global/BonusButton"));
        Assert.Equal(1, save.ShopGetQuantity("Bomb"));
        Tap("Pause");
        Tap("Quit");
        Wait(2);

        // The upgrade level is written straight into PlayerPrefs; with it, using the bomb is
        // expected to raise the puppet's upward speed by more than 500 and to spend the last bomb.
        PlayerPrefs.SetInt("UPGRADE_Bomb", 5);
        ShootWithTheBomb();
        float before = Global.puppet.rigidbody.velocity.y;
        Tap("Global/BonusButton");
        Assert.True(Global.puppet.rigidbody.velocity.y > before + 500);
        Assert.Equal(0, save.ShopGetQuantity("Bomb"));
        Assert.Equal(ShopItems.None, Global.currentItem);
        Assert.False(Shown("Global/BonusButton"));
    }

    [Fact]
    public void ScreenshotIsSavedDeclinedAndUploaded()
    {
        Launch();
        StartLevel(1);
        Tap("PhotoButton");
        // The photo button pauses the game and writes test.jpg into
        // Application.persistentDataPath, the per-test temporary folder that GameSession sets and
        // deletes.
        Assert.Equal(0, Time.timeScale);
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "test.jpg")));
        Assert.True(Shown("Screenshot/Question"));
        Tap("Decline");
        Assert.False(Shown("Screenshot/Question"));
        Assert.Equal(1, Time.timeScale);
        // Declining resumes time and shows the photo button's image again.
        Assert.True(GameObject.Find("PhotoButton").GetComponent<Image>().enabled);

        Tap("TakeScreenshot");
        Assert.False(Shown("TakeScreenshot"));
        Tap("Accept");
        // The upload is looked for as the latest request after a short wait, and it must carry the
        // saved file under its name.
        Wait(0.1f);
        WWW upload = Host.Requests.Last();
        Assert.Equal(Global.screen.uploadUrl, upload.url);
        Assert.NotEmpty(upload.form.files["test.jpg"]);
        Assert.False(Shown("Screenshot/Question"));
        Assert.True(Logged("Screenshot uploaded."));
    }
}
