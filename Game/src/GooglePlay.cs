/*
 * Connects to Google Play Games through Unity's Social API and turns saved progress into
 * leaderboard scores and achievement unlocks. Start activates the Play Games platform, tries to
 * sign in unless a failed sign-in was stored under four hours ago, then checks the days-in-a-row
 * achievements. The Check methods compare counters from Global.save and PlayerPrefs against fixed
 * thresholds and pass each qualifying id to Report. Report drops already-sent achievements,
 * signed-out users, malformed ids and too-high scores before sending. A successful report writes
 * its id into PlayerPrefs, which keeps achievements from being sent twice.
 */
using UnityEngine;
using System;
using GooglePlayGames;

public class GooglePlay : MonoBehaviour {
   /// <summary>
   /// Both are Unix seconds; Connection sets nowTime, and the sign-in callback reads it later when
   /// it stores a failure.
   /// </summary>
   private int nowTime;
   private int lastTime;
   private int maxTimeBeforeRequest = 14400; //4 heures (60 * 60 * 4)
   /// <summary>
   /// Report drops any id whose length is not exactly this.
   /// </summary>
   private const int ID_LENGTH = 18;
   
   public enum GoogleMode{
      None,
      Leaderboard,
      Achievements
   }
   
   public enum ReportType{
      None,
      Leaderboard,
      Achievements
   }
   
   void Start(){
      PlayGamesPlatform.Activate();
      
      Connection();
      CheckDays();
   }
   
   public void Connection() {
      // Whole seconds since 1970-01-01 UTC.
      nowTime = (int)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds;
      // 0 means no failure has been stored, which never blocks sign-in.
      lastTime = PlayerPrefs.GetInt("LAST_TIME_GOOGLE_PLAY_FAILED_2", 0);
      
      // Block for 4 hours
      if(lastTime != 0 && nowTime - lastTime < maxTimeBeforeRequest){
         // Example: a failure stored at 1000 with now at 5000 gives 4000 elapsed, under 14400, so
         // sign-in is skipped and 10400 seconds are printed as remaining.
         if(Global.debug){
            print(string.Format("It miss '{0}' seconds before retry connection", maxTimeBeforeRequest - (nowTime - lastTime)));
         }
         
         return;
      }
      
      ForceLogin();
   }
   
   /// <summary>
   /// Authenticate is asynchronous, so the lambda runs later and this method returns before the
   /// user is signed in.
   /// </summary>
   private void ForceLogin(){
      if (Global.debug){
         print("Try to login...");
      }
      
      Social.localUser.Authenticate((bool success) => {
         if (success) {
            // Any successful callback, whatever the state, also runs the one-time DebugSavedScore
            // upload.
            UserState state = Social.localUser.state;
            
            if (Global.debug){
               print("Login state : " + state);
            }
            
            // An Underage state after a successful callback counts as a failed sign-in and starts
            // the four-hour block.
            if(state != UserState.Underage){
               if (Global.debug){
                  print ("Login success.");
               }
            }
            else {
               if (Global.debug){
                  print ("Login failed.");
               }
               
               PlayerPrefs.SetInt("LAST_TIME_GOOGLE_PLAY_FAILED_2", nowTime);
            }
            
            //DEBUGGING
            DebugSavedScore();
         }
         else {
            if (Global.debug){
               print ("Login failed.");
            }
            
            // A failed sign-in stores nowTime, so Connection skips sign-in for the next 14400
            // seconds.
            PlayerPrefs.SetInt("LAST_TIME_GOOGLE_PLAY_FAILED_2", nowTime);
         }
      });
   }
   
   /// <summary>
   /// Checks run in this order: a stored sent flag stops any type except Leaderboard, then IsOnline
   /// must be true, then the id must be non-null with exactly 18 characters. Only the Leaderboard
   /// and Achievements types send anything; None falls through the switch.
   /// </summary>
   public void Report(ReportType type, string id){
      //The achievement report doesn't allow the multiple report
      if(type != ReportType.Leaderboard && IsSend(id)){
         return;
      }
      
      if(!IsOnline()){
         return;
      }
      
      //Protection if id isn't valid
      if (id == null || id.Length != ID_LENGTH){
         return;
      }
      
      switch(type){
      case ReportType.Leaderboard:
         //Limiter l'envoi d'un score impossible
         if(Global.score >= Global.LIMIT_HACK_MAX_SCORE){
            return;
         }
         
         Social.ReportScore(Global.score, id, (bool success) => {
            if(success) {
               if(Global.debug){
                  print (string.Format("The score '{0}' has been reported to the leaderboard '{1}'.", Global.score, id));
               }
               
               // Leaderboard ids are flagged too, but the IsSend check above skips leaderboards,
               // so scores are sent on every call.
               SetIdSend(id);
            }
            else {
               if(Global.debug){
                  print (string.Format("ERROR: The score '{0}' hasn't been reported to the leaderboard '{1}'.", Global.score, id));
               }
            }
         });
         break;
         
      case ReportType.Achievements:
         // Progress 100 unlocks the achievement fully; the id is flagged only on success, so a
         // failed report is tried again on a later check.
         Social.ReportProgress(id, 100, (bool success) => {
            if(success) {
               if(Global.debug){
                  print (string.Format("The achievment '{0}' has been reported.", id));
               }
               
               SetIdSend(id);
            }
            else {
               if(Global.debug){
                  print (string.Format("ERROR: The achievment '{0}' hasn't been reported.", id));
               }
            }
         });
         break;
      }
   }
   
   private bool IsOnline(){
      // Any state other than Underage counts as signed in.
      bool result = Social.localUser.state != UserState.Underage;
      
      if(Global.debug){
         print( string.Format("Checking if the user is logged. Result: '{0}'", result));
      }
     
      return result;
   }
   
   public void ShowLeaderboard(){
      Social.ShowLeaderboardUI();
   }
   
   public void ShowAchievements(){
      Social.ShowAchievementsUI();
   }
   
   /// <summary>
   /// The cast needs Social.Active to be the PlayGamesPlatform installed by
   /// PlayGamesPlatform.Activate in Start.
   /// </summary>
   public void Logout () {
      ((PlayGamesPlatform) Social.Active).SignOut();
   }
   
   /// <summary>
   /// Runs the score, games-played and shop-item checks in that order after a game ends.
   /// </summary>
   public void CheckEndGameRewards(){
      CheckTheScore();
      CheckPlayedGames();
      CheckShopItem();

      if(Analytics.instance){
         Analytics.instance.EventTracking("Check end game rewards");
      }
   }
   
   /// <summary>
   /// Thresholds are cumulative: a score of 35000 reports the 10k, 20k and 30k achievements, with
   /// already-sent ones dropped by Report, and nothing from 50k up.
   /// </summary>
   private void CheckTheScore(){
      int score = Global.score;
      
      if(score >= 10000){
         Report(ReportType.Achievements, GoogleID.Score_10k);
      }
      if(score >= 20000){
         Report(ReportType.Achievements, GoogleID.Score_20k);
      }
      
      if(score >= 30000){
         Report(ReportType.Achievements, GoogleID.Score_30k);
      }
      
      if(score >= 50000){
         Report(ReportType.Achievements, GoogleID.Score_50k);
      }
      
      if(score >= 100000){
         Report(ReportType.Achievements, GoogleID.Score_100k);
      }
      
      if(score >= 150000){
         Report(ReportType.Achievements, GoogleID.Score_150k);
      }
      
      if(score >= 200000){
         Report(ReportType.Achievements, GoogleID.Score_200k);
      }
      
      //Report the level leaderboard
      Report(ReportType.Leaderboard, GoogleID.GetLeaderboard(Global.level));
      
      //Report the global leaderboard
      Report(ReportType.Leaderboard, GoogleID.Leaderbord_Global);
      
      if(Analytics.instance){
         Analytics.instance.EventTracking("Check Google Play score");
      }
   }
   
   private void CheckPlayedGames(){
      // The current level is stored as played before any counter is read, so every read below
      // comes after the save's update for this game.
      Global.save.SetLevelPlayed(Global.level);
      int playedGames = Global.save.GetGamesPlayed();
      // Each threshold is checked separately, so 12 games reports the 1, 5 and 10 achievements.
      if(playedGames >= 1){
         Report(ReportType.Achievements, GoogleID.PlayedGames_1);
      }
      
      if(playedGames >= 5){
         Report(ReportType.Achievements, GoogleID.PlayedGames_5);
      }
      
      if(playedGames >= 10){
         Report(ReportType.Achievements, GoogleID.PlayedGames_10);
      }
      
      if(playedGames >= 15){
         Report(ReportType.Achievements, GoogleID.PlayedGames_15);
      }
      
      if(playedGames >= 50){
         Report(ReportType.Achievements, GoogleID.PlayedGames_50);
      }
      
      if(playedGames >= 100){
         Report(ReportType.Achievements, GoogleID.PlayedGames_100);
      }
      // ---
      
      // Check games played by character
      int playeds = Global.save.GetGamePlayedByCharacter(Characters.Toon);
      // All five characters use the same 20, 50 and 100 steps, and playeds is reused for each.
      if(playeds >= 20){
         Report(ReportType.Achievements, GoogleID.PlayedWithToon_20);
      }
      
      if(playeds >= 50){
         Report(ReportType.Achievements, GoogleID.PlayedWithToon_50);
      }
      
      if(playeds >= 100){
         Report(ReportType.Achievements, GoogleID.PlayedWithToon_100);
      }
      
      playeds = Global.save.GetGamePlayedByCharacter(Characters.Elephant);
      if(playeds >= 20){
         Report(ReportType.Achievements, GoogleID.PlayedWithElephant_20);
      }
      
      if(playeds >= 50){
         Report(ReportType.Achievements, GoogleID.PlayedWithElephant_50);
      }
      
      if(playeds >= 100){
         Report(ReportType.Achievements, GoogleID.PlayedWithElephant_100);
      }
      
      playeds = Global.save.GetGamePlayedByCharacter(Characters.BeerMan);
      if(playeds >= 20){
         Report(ReportType.Achievements, GoogleID.PlayedWithBeerMan_20);
      }
      
      if(playeds >= 50){
         Report(ReportType.Achievements, GoogleID.PlayedWithBeerMan_50);
      }
      
      if(playeds >= 100){
         Report(ReportType.Achievements, GoogleID.PlayedWithBeerMan_100);
      }
      
      playeds = Global.save.GetGamePlayedByCharacter(Characters.Octopus);
      if(playeds >= 20){
         Report(ReportType.Achievements, GoogleID.PlayedWithOctopus_20);
      }
      
      if(playeds >= 50){
         Report(ReportType.Achievements, GoogleID.PlayedWithOctopus_50);
      }
      
      if(playeds >= 100){
         Report(ReportType.Achievements, GoogleID.PlayedWithOctopus_100);
      }
      
      playeds = Global.save.GetGamePlayedByCharacter(Characters.Snake);
      if(playeds >= 20){
         Report(ReportType.Achievements, GoogleID.PlayedWithSnake_20);
      }
      
      if(playeds >= 50){
         Report(ReportType.Achievements, GoogleID.PlayedWithSnake_50);
      }
      
      if(playeds >= 100){
         Report(ReportType.Achievements, GoogleID.PlayedWithSnake_100);
      }
      // --
      
      //Check if a level where played 10 times
      if(Global.save.GetLevelPlayed(1) > 10){
         Report(ReportType.Achievements, GoogleID.Level1Played10);
      }
      
      if(Global.save.GetLevelPlayed(2) > 10){
         Report(ReportType.Achievements, GoogleID.Level2Played10);
      }
      
      if(Global.save.GetLevelPlayed(3) > 10){
         Report(ReportType.Achievements, GoogleID.Level3Played10);
      }
      
      if(Global.save.GetLevelPlayed(4) > 10){
         Report(ReportType.Achievements, GoogleID.Level4Played10);
      }
      
      if(Global.save.GetLevelPlayed(5) > 10){
         Report(ReportType.Achievements, GoogleID.Level5Played10);
      }
      
      if(Global.save.GetLevelPlayed(6) > 10){
         Report(ReportType.Achievements, GoogleID.Level6Played10);
      }
      
      if(Global.save.GetLevelPlayed(7) > 10){
         Report(ReportType.Achievements, GoogleID.Level7Played10);
      }
      
      if(Global.save.GetLevelPlayed(8) > 10){
         Report(ReportType.Achievements, GoogleID.Level8Played10);
      }
      
      if(Global.save.GetLevelPlayed(9) > 10){
         Report(ReportType.Achievements, GoogleID.Level9Played10);
      }
      
      if(Global.save.GetLevelPlayed(10) > 10){
         Report(ReportType.Achievements, GoogleID.Level10Played10);
      }
      
      if(Global.save.GetLevelPlayed(11) > 10){
         Report(ReportType.Achievements, GoogleID.Level11Played10);
      }
      
      if(Global.save.GetLevelPlayed(12) > 10){
         Report(ReportType.Achievements, GoogleID.Level12Played10);
      }
      
      if(Global.save.GetLevelPlayed(13) > 10){
         Report(ReportType.Achievements, GoogleID.Level13Played10);
      }
   }
   
   /// <summary>
   /// The hit is stored before any count is read. character is a string matched against the
   /// Characters constants; a name that matches none of the five cases only gets the hat
   /// achievements.
   /// </summary>
   public void CheckBodyPart(string character, BodyParts part){
      Global.save.SetHitPartByCharacter(character, part);
      
      // A hit on the Christmas hat reports two achievements for every character, before the
      // per-character checks.
      if(part == BodyParts.BonnetNoel){
         Report(ReportType.Achievements, GoogleID.MerryChristmas);
         Report(ReportType.Achievements, GoogleID.HitTheChristmasHat);
      }
      
      switch(character){
      case Characters.Toon:
         if(part == BodyParts.Foot){
            Report(ReportType.Achievements, GoogleID.ToonFoot);
         }
         
         // Because of the else-if, the hat count is checked only while head hits are below 20:
         // with 25 head hits and 30 hat hits, only the head achievement is reported here.
         if(Global.save.GetHitPartByCharacter(Characters.Toon, BodyParts.Head) >= 20){
            Report(ReportType.Achievements, GoogleID.ToonHead_20Times);
         }
         else if(Global.save.GetHitPartByCharacter(Characters.Toon, BodyParts.BonnetNoel) >= 20){
            Report(ReportType.Achievements, GoogleID.ToonsChristmasHat_20);
         }
         break;
         
      case Characters.Elephant:
         if(part == BodyParts.Head){
            Report(ReportType.Achievements, GoogleID.ElephantHead);
         }
         
         if(Global.save.GetHitPartByCharacter(Characters.Elephant, BodyParts.Head) >= 20){
            Report(ReportType.Achievements, GoogleID.ElephantHead_20Times);
         }
         else if(Global.save.GetHitPartByCharacter(Characters.Elephant, BodyParts.BonnetNoel) >= 20){
            Report(ReportType.Achievements, GoogleID.ElephantChristmasHat_20);
         }
         
         break;
      
      case Characters.BeerMan:
         if(part == BodyParts.Body){
            Report(ReportType.Achievements, GoogleID.BeerManBody);
         }
         
         if(Global.save.GetHitPartByCharacter(Characters.BeerMan, BodyParts.Head) >= 20){
            Report(ReportType.Achievements, GoogleID.BeerManHead_20Times);
         }
         break;
         
      case Characters.Octopus:
         if(part == BodyParts.Body){
            Report(ReportType.Achievements, GoogleID.OctopusBody);
         }
         
         if(Global.save.GetHitPartByCharacter(Characters.Octopus, BodyParts.Head) >= 20){
            Report(ReportType.Achievements, GoogleID.OctopusHead_20Times);
         }
         break;
         
      case Characters.Snake:
         if(part == BodyParts.Tongue){
            Report(ReportType.Achievements, GoogleID.SnakeTongue);
         }
         
         // For the snake the counted part is the tongue, not the head.
         if(Global.save.GetHitPartByCharacter(Characters.Snake, BodyParts.Tongue) >= 20){
            Report(ReportType.Achievements, GoogleID.SnakeTongue_20Times);
         }
         break;
      }
   }
   
   /// <summary>
   /// Uses cumulative steps of 5 up to 30; a 12-day streak reports the 5 and 10 achievements.
   /// </summary>
   public void CheckDays(){
      int daysInARow = Global.save.GetDaysInRow();
      
      if(daysInARow >= 5){
         Report(ReportType.Achievements, GoogleID.DaysInARow_5);
      }
      
      if(daysInARow >= 10){
         Report(ReportType.Achievements, GoogleID.DaysInARow_10);
      }
      
      if(daysInARow >= 15){
         Report(ReportType.Achievements, GoogleID.DaysInARow_15);
      }
      
      if(daysInARow >= 20){
         Report(ReportType.Achievements, GoogleID.DaysInARow_20);
      }
      
      if(daysInARow >= 25){
         Report(ReportType.Achievements, GoogleID.DaysInARow_25);
      }
      
      if(daysInARow >= 30){
         Report(ReportType.Achievements, GoogleID.DaysInARow_30);
      }
   }
   
   /// <summary>
   /// Runs once per install: the PlayerPrefs flag set after the loop stops later calls, whether or
   /// not any upload succeeded. Each saved score goes straight to Social.ReportScore, so Report's
   /// id-length, score-limit and sent checks do not apply.
   /// </summary>
   private void DebugSavedScore(){
      const int LVLS = 10;
      
      if(PlayerPrefs.GetInt("GOOGLEPLAY_DEBUG_SCORE_1", 0) != 0){
         return;
      }
      
      if(Global.debug){
         print ("Debug Google Play Game leaderboard.");
      }
      
      // Covers levels 1 to 10 inclusive; levels with no positive score are skipped.
      for(int i = 1; i < LVLS + 1; i ++){
         int score = Global.save.GetScoreByLevel(i);
         string leaderBoardId = GoogleID.GetLeaderboard(i);
         
         if(score <= 0){
            continue;
         }
         
         // score and leaderBoardId are declared inside the loop body, so each callback prints the
         // values from its own iteration.
         Social.ReportScore(score, leaderBoardId, (bool success) => {
            if(success) {
               if(Global.debug){
                  print (string.Format("The score '{0}' has been reported to the leaderboard '{1}'.", score, leaderBoardId));
               }
            }
            else {
               if(Global.debug){
                  print (string.Format("ERROR: The score '{0}' hasn't been reported to the leaderboard '{1}'.", score, leaderBoardId));
               }
            }
         });
      }
      
      PlayerPrefs.SetInt("GOOGLEPLAY_DEBUG_SCORE_1", 1);
   }
   
   /// <summary>
   /// The achievement or leaderboard id itself is the PlayerPrefs key, and 1 means sent.
   /// </summary>
   private void SetIdSend(string id){
      PlayerPrefs.SetInt(id, 1);
   }
   
   private bool IsSend(string id){
      return PlayerPrefs.GetInt(id, 0) == 1;
   }
   
   /// <summary>
   /// -1 means read the count from the save. Only exact counts of 1, 5 or 20 report anything: 6
   /// diamonds reports nothing, and zero or negative counts return early.
   /// </summary>
   public void CheckDiamonds(int nb = -1){
      nb = nb == -1 ? Global.save.GetDiamonds() : nb;
      
      if(nb <= 0){
         return;
      }
      
      switch(nb){
      case 1:
         Report(ReportType.Achievements, GoogleID.Obtained1Diamonds);
         break;
         
      case 5:
         Report(ReportType.Achievements, GoogleID.Obtained5Diamonds);
         break;
         
      case 20:
         Report(ReportType.Achievements, GoogleID.Obtained20Diamonds);
         break;
      }
   }
   
   public void CheckShopItem(){
      ShopItems item = Global.currentItem;
      
      // Only Multiplier and Bomb have finish achievements; any other current item, including None,
      // reports nothing.
      switch(item){
      case ShopItems.Multiplier:
         Report(ReportType.Achievements, GoogleID.FinishWithMultiplier);
         break;
         
      case ShopItems.Bomb:
         Report(ReportType.Achievements, GoogleID.FinishWithBomb);
         break;
      }
   }
   
   public void BuyItem(ShopItems item){
      // The counter is incremented here but written back only after the reports. The matches are
      // exact, so the 1 and 5 achievements are tried only on the first and fifth purchase.
      int numbers = PlayerPrefs.GetInt("BOUGHT_ITEMS", 0) + 1;
      
      if(numbers ==  1){
         Report(ReportType.Achievements, GoogleID.BuyItem1);
      }
      
      if(numbers == 5){
         Report(ReportType.Achievements, GoogleID.BuyItem5);
      }
      
      // A per-item achievement is reported on every purchase of that item until Report finds it
      // already sent.
      switch(item){
      case ShopItems.Multiplier:
         Report(ReportType.Achievements, GoogleID.Buy1Multiplier);
         break;
         
      case ShopItems.Bomb:
         Report(ReportType.Achievements, GoogleID.Buy1Bomb);
         break;
      }
      
      PlayerPrefs.SetInt("BOUGHT_ITEMS", numbers);
   }
}
