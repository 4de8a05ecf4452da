/*
 * Makes a tile for choosing a bonus. At Start it reads how many of its shop item are owned, shows
 * the count, and either swaps to the disabled texture when the count is 0 or less, or allows
 * clicks. A click toggles Global.currentItem between this item and None. Update shows the valid
 * marker only while the item matches, so picking another tile deselects this one.
 */
using UnityEngine;

public class ChooseBonusSelection : MonoBehaviour {
    public ShopItems type;
    public int quantity;
    public Texture disable;
    

    public Transform valid;
    public bool enable;

    void Start() {
        SetQuantity();
    }

    void OnMouseDown() {
        if (!enable) {
            return;
        }
        if (Global.currentItem == type) {
            Global.currentItem = ShopItems.None;
        }
        else {
            Global.currentItem = type;
        }
    }

    void Update() {
        if (valid != null && Global.currentItem == type) {
            valid.gameObject.SetActive(true);
        }
        else if (valid != null) {
            valid.gameObject.SetActive(false);
        }
    }

    void Disable() {
        renderer.material.mainTexture = disable;
    }

    void SetQuantity() {
        // Needs a child named Quantity with a TextMesh, or this line throws.
        TextMesh text = transform.FindChild("Quantity").GetComponent<TextMesh>();
        quantity = Global.save.ShopGetQuantity(type.ToString());
        text.text = quantity.ToString();
        if (quantity <= 0) {
            Disable();
        }
        else {
            enable = true;
        }
    }
}
