/*
 * These tests open the character selection and the shop from the menu and check that choices made
 * there reach the save and the next level. OpenSelection and a two-second Wait let each scene load
 * before anything is tapped, and Quit followed by a Wait returns to the menu. Settings that are
 * locked ignore input until the save unlocks them, so several tests repeat a step before and after
 * unlocking. A level started afterwards is then checked for the chosen character, its size, weight
 * and colour.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The character selection and the shop, opened from the menu.</summary>
public class SelectionAndShopTests : GameSession
{
    void OpenSelection()
    {
        Tap("PlayerSelection");
        Wait(2);
        // Checking the scene name catches a load that never happened, before any lookups are made
        // in the wrong scene.
        Assert.Equal("PlayerSelection", Host.SceneName);
    }

    static bool ChooseShown()
    {
        // Choose counts as available only when its Button component is enabled.
        return GameObject.Find("Choose").GetComponent<Button>().enabled;
    }

    [Fact]
    public void CarouselGoesBothWaysAndTheChosenCharacterPlays()
    {
        Launch();
        OpenSelection();
        Assert.Equal("Toon", Text("PuppetName"));
        Wait(0.6f);
        // The carousel needs a pause between moves: the second Next, tapped without waiting,
        // leaves Elephant in place.
        Tap("Next");
        Assert.Equal("Elephant", Text("PuppetName"));
        Tap("Next");
        Assert.Equal("Elephant", Text("PuppetName"));
        Wait(0.7f);
        Tap("Previous");
        Wait(0.7f);
        // Two steps back from Elephant go past Toon and wrap round to Beer Man.
        Tap("Previous");
        Assert.Equal(Characters.BeerMan, Text("PuppetName"));
        Assert.True(ChooseShown());

        Tap("Choose");
        // Choosing returns straight to the menu and saves the character.
        Assert.Equal("_Menu", Host.SceneName);
        Assert.Equal(Characters.BeerMan, save.GetCharacter());
        OpenSelection();
        Wait(0.6f);
        Tap("Previous");
        // The character one step before Beer Man cannot be chosen.
        Assert.False(ChooseShown());
        Tap("Quit");
        Wait(2);
        StartLevel(1);
        Assert.True(Shown("Beer Man(Clone)"));
        // The level spawns Beer Man with a weight of 1.2.
        Assert.Equal(1.2f, Global.stats.weigth);
    }

    [Fact]
    public void SlidersStayLockedUntilUnlockedThenSetTheLevelPuppet()
    {
        Launch();
        OpenSelection();
        // While size is locked, the slider refuses the value and its help is shown.
        Assert.False(Host.Slide("SizeSlider", 1.4f));
        Assert.True(Shown("ConfigurationSliders/SizeHelp"));
        Tap("Quit");
        Wait(2);

        save.UnlockCharacterSettings(SliderControl.CharacterSettingTypes.Size);
        save.UnlockCharacterSettings(SliderControl.CharacterSettingTypes.Weight);
        OpenSelection();
        Assert.False(Shown("ConfigurationSliders/SizeHelp"));
        Assert.True(Host.Slide("SizeSlider", 1.4f));
        Assert.True(Host.Slide("WeightSlider", 0.8f));
        Assert.Equal(1.4f, save.GetSizeByCharacter(Characters.Toon));
        Tap("Quit");
        Wait(2);
        StartLevel(1);
        // The level puppet's scale follows the saved size, so it is compared with a tolerance.
        Near(1.4f, GameObject.Find("Toon(Clone)").transform.localScale.x);
        Assert.Equal(0.8f, Global.stats.weigth);
    }

    [Fact]
    public void ColourIsSavedAndShownOnceUnlocked()
    {
        Launch();
        OpenSelection();
        Tap("Pink");
        // While colour is locked, the tap is ignored and Toon keeps his default blue.
        Assert.Equal(ColorHelper.BLUE, save.GetColorByCharacter(Characters.Toon));
        Tap("Quit");
        Wait(2);

        save.UnlockCharacterSettings(SliderControl.CharacterSettingTypes.Color);
        OpenSelection();
        Tap("Pink");
        Assert.Equal(ColorHelper.PINK, save.GetColorByCharacter(Characters.Toon));
        // An unlocked colour is both saved and applied at once to the preview material.
        Assert.Equal(ColorHelper.PINK, ColorHelper.ColorToHex(Global.stats.baseMaterial.color));
        Tap("Quit");
        Wait(2);
        StartLevel(1);
        Assert.Equal(ColorHelper.PINK, ColorHelper.ColorToHex(Global.puppet.renderer.material.color));
    }

    [Fact]
    public void ResetPutsTheDefaultsBack()
    {
        save.SetSizeByCharacter(Characters.Toon, 1.4f);
        save.SetColorByCharacter(Characters.Toon, ColorHelper.PINK);
        Launch();
        OpenSelection();
        Assert.Equal(1.4f, GameObject.Find("SizeSlider").GetComponent<Slider>().value);
        Tap("Reset");
        // Reset puts back Toon's defaults of size 1, weight 1.1 and blue, and moves the slider to
        // match.
        Assert.Equal(1f, save.GetSizeByCharacter(Characters.Toon));
        Assert.Equal(1.1f, save.GetWeightByCharacter(Characters.Toon));
        Assert.Equal(ColorHelper.BLUE, save.GetColorByCharacter(Characters.Toon));
        Assert.Equal(1f, GameObject.Find("SizeSlider").GetComponent<Slider>().value);
    }

    [Fact]
    public void HelpBubblesAndSettingsCanvasOpen()
    {
        Launch();
        OpenSelection();
        Tap("SizeHelpButton");
        Tap("ColorHelpButton");
        // Each help button opens only its own bubble, and more than one can be open at the same
        // time.
        Assert.True(Shown("SizeBubble(Clone)"));
        Assert.True(Shown("ColorBubble(Clone)"));
        Assert.False(Shown("WeightBubble(Clone)"));
        Tap("OpenCharacterSettings");
        Assert.True(GameObject.Find("ConfigurationSliders").GetComponent<Canvas>().enabled);
    }

    [Fact]
    public void ShopSellsUntilTheDiamondsOrTheMaximumStopIt()
    {
        for (int i = 0; i < 400; i++)
            save.AddDiamond();
        Launch();
        Tap("Shop");
        Wait(2);
        // With 400 diamonds and a price of 150, two bombs cost 300 and the third tap is refused
        // because only 100 remain.
        Assert.Equal("150", Text("Bombs/BuyButton/Price"));
        Tap("Bombs/BuyButton");
        Tap("Bombs/BuyButton");
        Tap("Bombs/BuyButton");
        Assert.Equal(100, save.GetDiamonds());
        Assert.Equal(2, save.ShopGetQuantity("Bomb"));
        // The quantity is shown against a maximum of 5.
        Assert.Equal("2/5", Text("Bombs/Quantity"));
        Assert.Equal("x100", Text("DiamondsText"));

        // Adding 1000 gives 1100, and the shop is reopened so that it shows the new total.
        for (int i = 0; i < 1000; i++)
            save.AddDiamond();
        Tap("Quit");
        Wait(2);
        Tap("Shop");
        Wait(2);
        for (int i = 0; i < 7; i++)
            Tap("Points/BuyButton");
        // The Points row sells the Multiplier item: of seven taps only five go through, at 100
        // each, which leaves 600.
        Assert.Equal(5, save.ShopGetQuantity("Multiplier"));
        Assert.Equal(600, save.GetDiamonds());
        // Reaching the maximum changes the buy button's texture to the sold-out one.
        Assert.Equal("sold out", GameObject.Find("Points").transform.FindChild("BuyButton").renderer.material.mainTexture.name);
    }
}
