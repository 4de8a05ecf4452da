using UnityEngine;

/// <summary>
/// Sits on the in-game bonus button. Toggle opens or closes the level-start bonus chooser window;
/// after the shot, ShowBonus shows the button when a bonus was chosen.
/// </summary>
public class BonusChooser : MonoBehaviour {
    public GameObject window;

    void Awake() {
        Global.bonusChooser = this;
    }

    void Start() {
        HideBonus();
    }

    public void Toggle() {
        window.SetActive(!window.activeSelf);
    }

    public void ShowBonus() {
        if (Global.currentItem != ShopItems.None) {
            gameObject.SetActive(true);
        }
    }

    public void HideBonus() {
        gameObject.SetActive(false);
    }
}
