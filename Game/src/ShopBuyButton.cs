/*
 * Shop button that sells one item for diamonds. It shows owned and maximum quantity and turns
 * itself off when the player can't afford the item or already holds the maximum. On click it
 * charges the cost, adds one to the saved quantity, refreshes the counts and reports the purchase
 * for achievements.
 */
using UnityEngine;

public class ShopBuyButton : MonoBehaviour {
   public ShopItems item;
   public int cost;
   public int maxOjects;
   public Texture disable;
   public int quantity;
   public Transform quantityObject;
   
   /// <summary>
   /// Hidden from the Inspector, so code must set sc before Start, which reads sc.save.
   /// </summary>
   [HideInInspector]
   public ShopController sc;
   
   public bool enable = true;
   
   void Start () {
      quantity = sc.save.ShopGetQuantity(item.ToString());
      ToggleEnable();
      SetQuantity();
   }
   
   void OnMouseDown () {
      if(!enable){
         return;
      }
      
      sc.save.SubstractDiamond(cost);
      sc.save.ShopAddQuantity(item.ToString());
      
      quantity ++;
      sc.SetDiamondsCount();
      ToggleEnable();
      SetQuantity();
      SendBuyItem();
   }
   
   private void ToggleEnable(){
      // Example: with 40 diamonds and a cost of 50, or with 3 owned out of 3, the button switches
      // to the disable texture.
      if(sc.diamondsCount < cost || quantity >= maxOjects){
         renderer.material.mainTexture = disable;
         enable = false;
      }
      else {
         enable = true;
      }
   }
   
   private void SetQuantity(){
      if(quantityObject == null){
         return;
      }
      
      TextMesh txt = quantityObject.GetComponent<TextMesh>();
      txt.text = quantity + "/" + maxOjects;
   }
   
   private void SendBuyItem(){
      GooglePlay gp = new GooglePlay();
      gp.BuyItem(item);
   }
}
