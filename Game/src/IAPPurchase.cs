/*
 * Connects the game to in-app billing through the OpenIAB plugin. Billing event handlers are
 * attached in OnEnable and detached in OnDisable. Start maps the test SKU for the Google store and
 * then initializes OpenIAB. A billing-supported event sets the flag that StartPurchase needs
 * before it opens a purchase. Every handler only prints what it receives.
 */
using UnityEngine;
using OnePF;

public class IAPPurchase : MonoBehaviour {
   
   public const string ANDROID_KEY = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
   public const string SKU_TEST = "sku_test";
   
   /// <summary>
   /// False until OpenIAB raises billingSupportedEvent; nothing sets it back to false.
   /// </summary>
   private bool Isinitialized;
   
   /// <summary>
   /// OnEnable runs before Start, so the handlers are attached before InitOpenIAP can raise any
   /// event.
   /// </summary>
   private void OnEnable(){
      // Subscribe for billing events.
      OpenIABEventManager.billingSupportedEvent += OnBillingSupportedEvent;
      OpenIABEventManager.billingNotSupportedEvent += OnBillingNotSupportedEvent;
      OpenIABEventManager.queryInventorySucceededEvent += OnQueryInventorySucceededEvent;
      OpenIABEventManager.queryInventoryFailedEvent += OnQueryInventoryFailedEvent;
      OpenIABEventManager.consumePurchaseSucceededEvent += OnConsumeSucceededEvent;
      OpenIABEventManager.consumePurchaseFailedEvent += OnConsumeFailedEvent;
      OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceededEvent;
      OpenIABEventManager.purchaseFailedEvent += OnPurchaseFailedEvent;
   }
   
   private void OnDisable(){
      // Remove billing observer to prevent memory leaks.
      OpenIABEventManager.billingSupportedEvent -= OnBillingSupportedEvent;
      OpenIABEventManager.billingNotSupportedEvent -= OnBillingNotSupportedEvent;
      OpenIABEventManager.queryInventorySucceededEvent -= OnQueryInventorySucceededEvent;
      OpenIABEventManager.queryInventoryFailedEvent -= OnQueryInventoryFailedEvent;
      OpenIABEventManager.consumePurchaseSucceededEvent -= OnConsumeSucceededEvent;
      OpenIABEventManager.consumePurchaseFailedEvent -= OnConsumeFailedEvent;
      OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSucceededEvent;
      OpenIABEventManager.purchaseFailedEvent -= OnPurchaseFailedEvent;
   }
   
   /// <summary>
   /// Registers this component as Global.iap; the last one to wake replaces any earlier one.
   /// </summary>
   void Awake(){
      Global.iap = this;
   }
   
   void Start () {
      SkuMapping();
      InitOpenIAP();
   }
   
   /// <summary>
   /// Maps SKU_TEST in the Google store to a store SKU of the same name.
   /// </summary>
   private void SkuMapping(){
      //Buy 10 diamonds
      OpenIAB.mapSku(SKU_TEST, OpenIAB_Android.STORE_GOOGLE, SKU_TEST);
   }
   
   private void InitOpenIAP(){
     // Inventory is not checked at start-up. The timeouts are 20 seconds for an inventory check
     // and 10 seconds for store discovery, every purchase is verified, and only the Google store
     // is preferred, with ANDROID_KEY as its key.
     Options options = new Options();
      options.checkInventoryTimeoutMs = 20000;
      options.discoveryTimeoutMs = 10000;
      options.checkInventory = false;
      options.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
      options.prefferedStoreNames = new string[] { OpenIAB_Android.STORE_GOOGLE };
      options.storeKeys = new System.Collections.Generic.Dictionary<string, string> { { OpenIAB_Android.STORE_GOOGLE, ANDROID_KEY } };
      
      OpenIAB.init(options);
   }
   
   /// <summary>
   /// Does nothing until billing has been reported as supported; the empty string is the developer
   /// payload passed to purchaseProduct.
   /// </summary>
   public void StartPurchase(){
      print ("Try purchase... '" + Isinitialized + "'");
      
      if(!Isinitialized){
         return;
      }
      
      OpenIAB.purchaseProduct(SKU_TEST, string.Empty);
   }
   
   /// <summary>
   /// Only logs whether the bought SKU matches SKU_TEST.
   /// </summary>
   private void OnPurchaseSucceededEvent(Purchase purchase) {
      switch(purchase.Sku){
      case SKU_TEST:
         print ("Sku 10 diamonds bought");
         break;
      
      default:
         print ("Unknow sku");
         break;
      }
   }
   
   private void OnPurchaseFailedEvent(int errorCode, string errorMessage) {
      print ("OnPurchaseFailedEvent:" + errorMessage + " (" + errorCode + ")");
   }
   
   private void OnBillingSupportedEvent() {
      Isinitialized = true;
      
      print ("OnBillingSupportedEvent");
   }
   
   private void OnBillingNotSupportedEvent(string error) {
      print ("OnBillingNotSupportedEvent:" + error);
   }
   
   private void OnConsumeFailedEvent(string error) {
      print ("OnConsumeFailedEvent: " + error);
   }
   
   private void OnConsumeSucceededEvent(Purchase purchase) {
      print ("OnConsumeSucceededEvent: " + purchase.Sku);
   }
   
   private void OnQueryInventoryFailedEvent(string error) {
      print ("OnQueryInventoryFailedEvent: " + error);
   }
   
   private void OnQueryInventorySucceededEvent(Inventory inventory) {
      print ("OnQueryInventorySucceededEvent: " + inventory);
   }
}
