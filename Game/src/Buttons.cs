/*
 * Handles every menu and in-game button press. OnMouseUp handles collider buttons by switching on
 * the type set in the inspector, and the public methods repeat those actions one per method.
 * Nearly all of them play the shared pop sound and then act through the static Global hub: they
 * toggle the pause, bonus and options menus, move the puppet, fire the shot, or load scenes inside
 * a Global.menu.ShowLoading callback. Update hides the position arrows once
 * Global.canChangePosition is cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class Buttons : MonoBehaviour {

    /// <summary>
    /// Chooses the action in OnMouseUp; NextPosition and PrevPosition are the only values Update
    /// also checks.
    /// </summary>
    public ButtonTypes type;

    /// <summary>
    /// Filled by the Start case from the object's name and read only right after the parse.
    /// </summary>
    int level;
    /// <summary>
    /// Canvas found once by the name ConfigurationSliders and reused afterwards; while no such
    /// object exists it stays null and both settings handlers do nothing.
    /// </summary>
    Canvas characterSettings;

    /// <summary>
    /// Polls every frame because canChangePosition is a plain static flag with no change event;
    /// once it goes false the arrow hides, and nothing here shows it again.
    /// </summary>
    void Update() {
        switch (type) {
            case ButtonTypes.NextPosition:
            case ButtonTypes.PrevPosition:
                if (!Global.canChangePosition && gameObject.activeSelf) {
                    gameObject.SetActive(false);
                }
                break;
        }
    }

    void OnMouseUp() {
        // While Global.hasAlert is set, presses on any other button return before the sound plays,
        // so only the dismiss button reacts.
        if (Global.hasAlert && type != ButtonTypes.DestroyAlert) {
            return;
        }
        Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);

        switch (type) {
            case ButtonTypes.Ads:
                if (Global.debug) {
                    print("Show ads button");
                }
                // Shows the loaded interstitial, then ResetAdmob builds a fresh one and starts
                // loading it for the next press.
                Global.interstitial.Show();
                Global.ResetAdmob();
                break;
            case ButtonTypes.Pause:
                Global.pauseMenu.TogglePauseMenu();
                break;
            case ButtonTypes.Quit:
                // Inside the loading callback, the persistent Global object is destroyed and the
                // time scale is set back to 1 before the menu scene loads.
                Global.menu.ShowLoading(delegate() {
                    Destroy(GameObject.Find("Global"));
                    Time.timeScale = 1;
                    Global.currentItem = ShopItems.None;
                    Application.LoadLevel("_Menu");
                });
                break;
            case ButtonTypes.Start:
                // Ignored while the level pages are sliding, so a press on a moving level button
                // starts nothing.
                if (Global.isMenuMove) {
                    return;
                }
                // Reads the level number after the first five characters of the name: a button
                // named Level12 gives 12. A name of exactly five characters leaves an empty
                // string, so TryParse fails and nothing happens, while a shorter name makes
                // Substring throw. The level is only stored here, and StartAfterBonus launches it
                // later.
                if (int.TryParse(transform.name.Substring(5), out level)) {
					Global.levelToLaunch = level;
					Global.bonusChooser.Toggle();
                }
                break;
            case ButtonTypes.Shot:
                // Works only inside a level, and the button destroys itself after firing, so the
                // shot can be taken once.
                if (!Global.isMenu) {
                    Global.puppetControl.Shot();
                    Global.bonusChooser.ShowBonus();
                    Destroy(gameObject);
                }
                break;
            case ButtonTypes.Continue:
                Global.pauseMenu.TogglePauseMenu();
                break;
            case ButtonTypes.Reload:
                Global.Reload();
                break;
            case ButtonTypes.OtherGames:
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
                break;
            case ButtonTypes.ShowLeaderboard:
                Global.googlePlay.ShowLeaderboard();
                break;
            case ButtonTypes.ShowAchievements:
                Global.googlePlay.ShowAchievements();
                break;
            case ButtonTypes.PlayerSelection:
                // Zeroes gravity through DeletePhysics before the selection scene loads.
                // OpenCharacterSelection does the same but inside the loading callback.
                Global.DeletePhysics();
                Global.menu.ShowLoading(delegate() {
                    Application.LoadLevel("PlayerSelection");
                });
                break;
            case ButtonTypes.Next:
                // Clears the chosen bonus, then asks for level + 1. If no scene with that number
                // can be loaded, StartGame falls back to the menu.
                Global.currentItem = ShopItems.None;
                Global.StartGame(Global.level + 1);
                break;
            case ButtonTypes.GoogleLogout:
                Global.googlePlay.Logout();
                break;
            case ButtonTypes.NextPosition:
                if (!Global.isMenu) {
                    Global.puppetLoad.NextPosition();
                }
                print("ok");
                break;
            case ButtonTypes.PrevPosition:
                if (!Global.isMenu) {
                    Global.puppetLoad.PrevPosition();
                }
                break;
            case ButtonTypes.DestroyAlert:
                Global.alert.HideCurrentAlert();
                break;
            case ButtonTypes.MoreOptionsMenu:
                Global.moreOptionsMenu.Toggle();
                break;
            case ButtonTypes.Shop:
                Global.menu.ShowLoading(delegate() {
                    Application.LoadLevel("Shop");
                });
                break;
            case ButtonTypes.StartAfterBonus:
                Global.menu.ShowLoading(delegate() {
                    Global.StartGame(Global.levelToLaunch);
                    // The stored bonus choice is handed to the bonus clicker only after StartGame
                    // has run.
                    if (Global.currentItem != ShopItems.None) {
                        Global.bonusClicker.type = Global.currentItem;
                    }
                });
                break;
            case ButtonTypes.ToggleAfterBonus:
                Global.bonusChooser.Toggle();
                break;
            case ButtonTypes.IAP:
                print("IAP clicked.");
                Global.iap.StartPurchase();
                break;
            case ButtonTypes.GoWebsiteIdeas:
				// Picks the French page only when the device language is French; every other
				// language gets the English page.
				if (Application.systemLanguage == SystemLanguage.French) {
					Application.OpenURL("http://www.studio.example/game/harddismount&l=fr");
				}
				else {
					Application.OpenURL("http://www.studio.example/game/harddismount&l=en");
				}
                break;
            case ButtonTypes.ShowThanksScreen:
                Application.LoadLevel("Thanks");
                break;
            case ButtonTypes.TakeScreenshot:
                // Hides the screenshot button before the capture starts. If no active object with
                // that name exists, Find returns null and this line throws.
                GameObject.Find("TakeScreenshot").SetActive(false);
                Global.screen.SaveScreenshot(CaptureMethod.ReadPixels_Asynch, "test.jpg");
                break;
            case ButtonTypes.OpenScreenshots:
                Application.OpenURL("http://www.studio.example/hard-dismount-photos");
                break;
            case ButtonTypes.ResetCharacterParametters:
                Global.playerSelection.ResetParametters();
                break;
            case ButtonTypes.OpenCharacterSettings:
                // Searches for the canvas only until a press finds it; later presses reuse the
                // cached reference.
                if (characterSettings == null && GameObject.Find("ConfigurationSliders") != null) {
                    characterSettings = GameObject.Find("ConfigurationSliders").GetComponent<Canvas>();
                }
                if (characterSettings != null) {
                    ToggleCharacterSettings();
                }
                break;
        }

    }

    /// <summary>
    /// Opens the download page in the external browser without playing the sound.
    /// </summary>
    public void Download() {
        Application.OpenURL("http://www.studio.example/download");
    }

    /// <summary>
    /// Flips the canvas's enabled flag, which shows or hides the settings sliders without
    /// destroying them.
    /// </summary>
    void ToggleCharacterSettings() {
		Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);

        if (characterSettings.enabled) {
            characterSettings.enabled = false;
        }
        else {
            characterSettings.enabled = true;
        }
    }

    public void TogglePause() {
		Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);

        Global.pauseMenu.TogglePauseMenu();
    }

    /// <summary>
    /// Takes the direction as a parameter: true steps to the next puppet position and false to the
    /// previous one. Both do nothing on the menu.
    /// </summary>
    public void SelectPuppetPosition(bool isNext) {
		Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);
		if (!Global.isMenu) {
			if (isNext) {
				Global.puppetLoad.NextPosition();
			}
			else {
				Global.puppetLoad.PrevPosition();
			}
		}
    }

    /// <summary>
    /// Same as the Shot case: it fires, shows the bonus, then destroys this button so it can't be
    /// pressed again.
    /// </summary>
    public void Hit() {
		Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);

        if (!Global.isMenu) {
            Global.puppetControl.Shot();
            Global.bonusChooser.ShowBonus();
            Destroy(gameObject);
        }
    }

    public void Continue() {
		Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);

        Global.pauseMenu.TogglePauseMenu();
    }

    /// <summary>
    /// Same teardown as the Quit case: the persistent Global object is destroyed inside the loading
    /// callback, before the menu scene loads.
    /// </summary>
    public void GoMenu() {
		Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);

        Global.menu.ShowLoading(delegate() {
            Destroy(GameObject.Find("Global"));
            Time.timeScale = 1;
			Global.currentItem = ShopItems.None;
            Application.LoadLevel("_Menu");
        });
    }
    /// <summary>
    /// Unlike the Reload case in OnMouseUp, which calls Global.Reload at once, this waits for the
    /// loading screen's callback.
    /// </summary>
    public void Reload() {
		Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);

        Global.menu.ShowLoading(delegate() {
            Global.Reload();
        });
    }
    /// <summary>
    /// Like the Next case, but it runs inside the loading callback.
    /// </summary>
    public void NextLevel() {
		Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);

        Global.menu.ShowLoading(delegate() {
            Global.currentItem = ShopItems.None;
            Global.StartGame(Global.level + 1);
        });
    }
    public void OpenCharacterSettings() {
		Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);

        if (characterSettings == null && GameObject.Find("ConfigurationSliders") != null) {
            characterSettings = GameObject.Find("ConfigurationSliders").GetComponent<Canvas>();
        }
        if (characterSettings != null) {
            ToggleCharacterSettings();
        }
    }
    /// <summary>
    /// Here DeletePhysics runs inside the loading callback, just before the scene load.
    /// </summary>
    public void OpenCharacterSelection() {
		Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);

        Global.menu.ShowLoading(delegate() {
            Global.DeletePhysics();
            Application.LoadLevel("PlayerSelection");
        });
    }
    public void OpenShop() {
		Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);

        Global.menu.ShowLoading(delegate() {
            Application.LoadLevel("Shop");
        });
    }
    public void OpenScreenshotsLink() {
		Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);

        Application.OpenURL("http://www.studio.example/hard-dismount-photos");
    }
    public void OpenOtherGamesLink() {
		Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);

        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void OpenThanksScreen() {
		Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);

        Global.menu.ShowLoading(delegate() {
            Application.LoadLevel("Thanks");
        });
    }
    public void OpenAds() {
		Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);

        Global.interstitial.Show();
        Global.ResetAdmob();
    }


    public void OpenMoreOptionMenu() {
		Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);

        Global.moreOptionsMenu.Toggle();
    }

    /// <summary>
    /// Freezes the game with time scale 0 and hides the photo button's image before the capture;
    /// DeclineScreenshot undoes both.
    /// </summary>
    public void TakeScreenshot() {
        Time.timeScale = 0;
        GameObject.Find("PhotoButton").GetComponent<Image>().enabled = false;
        Global.screen.SaveScreenshot(CaptureMethod.ReadPixels_Asynch, "test.jpg");
    }

    /// <summary>
    /// Closes the question shown by the screen capture, then restores normal time and the photo
    /// button.
    /// </summary>
    public void DeclineScreenshot() {
        Time.timeScale = 1;
        Global.screen.HideAskQuestion();
        GameObject.Find("PhotoButton").GetComponent<Image>().enabled = true;
    }

    /// <summary>
    /// The upload coroutine runs on this component, so it stops if this button's object is
    /// destroyed or deactivated.
    /// </summary>
    public void AcceptScreenshot() {
        StartCoroutine(Global.screen.UploadFileCo());
    }

    /// <summary>
    /// Opens the page through a Facebook app link, which works only where an app handles that
    /// scheme.
    /// </summary>
    public void OnFacebookClick() {
		Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);

        Application.OpenURL("fb://page/000000000000000");
    }

    public void ShowLeaderboard() {
		Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);

        Global.googlePlay.ShowLeaderboard();
    }

    public void ShowAchievements() {
		Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);

        Global.googlePlay.ShowAchievements();
    }
}
