/*
 * Sends usage hits to Google Analytics with plain HTTP GET requests. LogScreen and EventTracking
 * each build a Measurement Protocol URL from fixed identifiers, the screen size, a device id and a
 * language code, then start a coroutine that sends it and ignores the reply. Awake keeps one
 * instance alive across scene loads in the static instance field, which callers test before use.
 */
using UnityEngine;
using System.Collections;

public class Analytics : MonoBehaviour {
   
   public static Analytics instance;
   
   // Identification
   public string AppVersion;
   private string _propertyId = "YOUR_PROPERTY_ID";
   private string _bundleId = "com.SeltaNex.HardDismount";
   private string _appName = "Hard Dismount";
   
   private string ScreenRes {
      get {
         return Screen.width + "x" + Screen.height;
      }
   }
   
   /// <summary>
   /// Unity's per-device identifier; callers URL-escape it because it goes into the cid parameter.
   /// </summary>
   private string ClientId {
      get {
         return SystemInfo.deviceUniqueIdentifier;
      }
   }
   
   /// <summary>
   /// Only French, Spanish, Russian and Italian get their own code; every other system language
   /// falls back to en-us.
   /// </summary>
   private string Language {
      get{
         switch (Application.systemLanguage){
         case SystemLanguage.French:
            return "fr";
            
         case SystemLanguage.Spanish:
            return "es";
            
         case SystemLanguage.Russian:
            return "ru";
            
         case SystemLanguage.Italian:
            return "it";
         }
         
         return "en-us";
      }
   }
   
   /// <summary>
   /// Any later Analytics object is destroyed at once, so instance keeps pointing at the first one.
   /// </summary>
   void Awake () {
      if (instance) {
         DestroyImmediate(gameObject);
         return;
      }
      else {
         DontDestroyOnLoad (gameObject);
         instance = this;
      }
   }
   
   public void LogScreen (string title) {
      title = WWW.EscapeURL(title);
      string reportString = "http://www.google-analytics.com/collect?v=1&ul=" + Language + "&t=appview&sr=" + ScreenRes + "&an=" + WWW.EscapeURL (_appName) + "&a=448166238&tid=" + _propertyId + "&aid=" + _bundleId + "&cid=" + WWW.EscapeURL (ClientId) + "&_u=.sB&av=" + AppVersion + "&_v=ma1b3&cd=" + title + "&qt=2500&z=185";
      StartCoroutine (SendData (reportString));
   }
   
   public void EventTracking(string eventName){
      eventName = WWW.EscapeURL(eventName);
      string reportString = "http://www.google-analytics.com/collect?v=1&ul=" + Language + "&t=appview&sr=" + ScreenRes + "&an=" + WWW.EscapeURL (_appName) + "&a=448166238&tid=" + _propertyId + "&aid=" + _bundleId + "&cid=" + WWW.EscapeURL (ClientId) + "&_u=.sB&av=" + AppVersion + "&_v=ma1b3&qt=2500&z=185&t=event&el=" + eventName + "&ec=Main+Events";
      StartCoroutine (SendData (reportString));
   }
   
   private IEnumerator SendData (string url) {
      WWW request = new WWW (url);
      yield return request;
   }
}
