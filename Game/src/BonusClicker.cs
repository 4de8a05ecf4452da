/*
 * Lets the player set off a bought bonus by clicking this object. For a bomb it pushes the puppet
 * upward with a force scaled by the saved upgrade level, attaches particles, uses up one item,
 * clears the selected item and hides the bonus chooser.
 */
using UnityEngine;

public class BonusClicker : MonoBehaviour {
   public ShopItems type;
   public GameObject bombParticles;
   
   void Awake(){
      Global.bonusClicker = this;
   }
   
   void OnMouseDown(){
      switch(type){
      case ShopItems.Bomb:
         StartBomb();
         break;
      }
      
   }
   
   private void StartBomb(){
      int levelOfUpgrade = Global.save.GetUpgradeLevel(ShopItems.Bomb.ToString());
      // Example: if Bonus.GetBombForce returns 2, the push is Vector3.up * 10000.
      float bombForce = Bonus.GetBombForce(levelOfUpgrade);
      
      SetParticles();
      
      Global.puppet.rigidbody.AddForce(Vector3.up * 5000 * bombForce);
      Global.save.ShopSubQuantity(Global.currentItem.ToString());
      Global.currentItem = ShopItems.None;
      Global.bonusChooser.HideBonus();
      
      if(Analytics.instance){
         Analytics.instance.EventTracking("Use bomb bonus");
      }
   }
   
   private void SetParticles(){
      if(bombParticles == null){
         return;
      }
      
      GameObject particles = Instantiate(bombParticles, Global.puppet.position, Global.puppet.localRotation) as GameObject;
      particles.transform.localScale *= 3;
      particles.transform.parent = Global.puppet;
   }
}
