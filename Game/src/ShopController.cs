/*
 * Builds the shop screen from saved progress. Awake reads the diamond count and the upgrade levels
 * for Multiplier and Bomb from SaveManager. It then shows the texture for each level, finds the
 * price labels and sets up each ShopBuyButton with its item, cost, cap and a reference back to
 * this controller. The order matters: levels must be loaded before textures and prices are set,
 * and labels must be found first, because SetPrices skips any item whose label is null.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopController : MonoBehaviour {

	private const int MAX_MULTIPLIERS = 5;
	private const int MAX_BOMBS = 5;

	public List<Texture> pointsTextures;	// [MAX_MULTIPLIERS]
	public List<Texture> bombTextures;	// [MAX_BOMBS]
	public Texture bombDisable;
	public Transform pointsObject;
	public Transform bombObject;

	public int diamondsCount;

	public int costByLevels;
	public int pointsPrice;
	public int bombPrice;

	[HideInInspector] public SaveManager save;

	TextMesh diamonds;
	TextMesh pointsText;
	TextMesh bombText;
	int pointsLevel;
	int bombLevel;

	void Awake() {
		save = new SaveManager ();
		SetDiamondsCount();
		GetUpgrades();
		SetTextures();
		GetTexts();
		SetPrices();
	}

	/// <summary>
	/// Public, so it can be called again to refresh the display. It finds the label only once, then
	/// re-reads the count from the save on each call.
	/// </summary>
	public void SetDiamondsCount() {
		if (diamonds == null) {
			diamonds = GameObject.Find ("DiamondsText").GetComponent<TextMesh>();
		}
		diamondsCount = save.GetDiamonds ();
		diamonds.text = "x" + diamondsCount;
	}

	void GetUpgrades() {
		pointsLevel = save.GetUpgradeLevel(ShopItems.Multiplier.ToString());
		bombLevel = save.GetUpgradeLevel(ShopItems.Bomb.ToString());
	}

	void SetTextures() {
		// Levels start at 1, so level 1 selects index 0. A level of 0 would give index -1.
		pointsObject.renderer.material.mainTexture = pointsTextures[pointsLevel - 1];
		bombObject.renderer.material.mainTexture = bombTextures[bombLevel - 1];
	}

	void GetTexts() {
		if (pointsObject != null) {
			pointsText = pointsObject.FindChild("BuyButton").FindChild("Price").GetComponent<TextMesh>();
		}
		if (bombObject != null) {
			bombText = bombObject.FindChild("BuyButton").FindChild("Price").GetComponent<TextMesh>();
		}
	}

	void SetPrices() {
		int totalCost;
		if (pointsText != null) {
			// Each level past the first adds costByLevels. For example, with pointsPrice 100,
			// costByLevels 50 and level 3, the price is 100 + 50×2 = 200.
			totalCost = pointsPrice + (costByLevels * (pointsLevel-1));
			pointsText.text = totalCost.ToString();
			ShopBuyButton button = pointsObject.FindChild("BuyButton").GetComponent<ShopBuyButton>();
			button.item = ShopItems.Multiplier;
			button.cost = totalCost;
			button.maxOjects = MAX_MULTIPLIERS;
			button.sc = this;
		}
		if (bombText != null) {
			totalCost = bombPrice + (costByLevels * (bombLevel-1));
			bombText.text = totalCost.ToString();
			ShopBuyButton button = bombObject.FindChild("BuyButton").GetComponent<ShopBuyButton>();
			button.item = ShopItems.Bomb;
			button.cost = totalCost;
			button.maxOjects = MAX_BOMBS;
			button.sc = this;
		}
	}

	/// <summary>
	/// Only Bomb has a case. It shows the disabled texture and hides the buy button. Any other item
	/// is left unchanged.
	/// </summary>
	void Disable(ShopItems item) {
		switch(item) {
			case ShopItems.Bomb:
				bombObject.renderer.material.mainTexture = bombDisable;
				bombObject.FindChild("BuyButton").gameObject.SetActive(false);
				break;
		}
	}
}
