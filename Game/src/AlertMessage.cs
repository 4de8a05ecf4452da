/*
 * Shows and removes alert windows, and remembers one-time alerts in PlayerPrefs. Awake registers
 * the component as Global.alert; Display creates a prefab for the language and sets
 * Global.hasAlert. Update then destroys that alert once it has been deactivated, and clears the
 * flag through HideCurrentAlert.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class AlertMessage : MonoBehaviour {

	public GameObject alertPrefab_FR;
	public GameObject alertPrefab_EN;

	[HideInInspector] public GameObject currentAlert;
	public GameObject unlockCharacterSettings = null;

	static Dictionary<string, int> dv;

	void Awake() {
		Global.alert = this;
	}

	void Update() {
		// Destroys the alert once something deactivates it; currentAlert must be set whenever
		// hasAlert is true.
		if (Global.hasAlert && !currentAlert.activeSelf) {
			HideCurrentAlert();
		}
	}

	/// <summary>
	/// A one-time alert is stored under "ALERT_" plus its name, so a name of "intro" uses the key
	/// "ALERT_intro".
	/// </summary>
	public void Display(string name, string lang, bool once) {
		// The flag is saved when the alert is shown, not when dismissed, so a once-alert never
		// reappears.
		if (once && PlayerPrefs.GetInt("ALERT_" + name, 0) == 1) {
			return; //already show
		}

		// Any language other than fr gets the English prefab.
		switch(lang) {
		case "fr":
			currentAlert = Instantiate(alertPrefab_FR, Vector3.zero, Quaternion.identity) as GameObject;
			break;
		default:
			currentAlert = Instantiate(alertPrefab_EN, Vector3.zero, Quaternion.identity) as GameObject;
			break;
		}
		Transform window = currentAlert.transform.FindChild ("Window").FindChild ("Body");

		if (once) {
			PlayerPrefs.SetInt("ALERT_" + name, 1);
		}
		Global.hasAlert = true;

		// Tracking
		if (Analytics.instance) Analytics.instance.EventTracking("Show alert message");
	}

	public void HideCurrentAlert() {
		Destroy (currentAlert);
		// Unity runs Destroy at the end of the frame, but the flag is cleared at once.
		Global.hasAlert = false;
	}

	/// <summary>
	/// Returns without showing anything when no prefab is assigned or the type has no text. The
	/// alert made here is not put in currentAlert and does not set Global.hasAlert, so Update never
	/// destroys it.
	/// </summary>
	public void ShowCharacterSettingsAlert(SliderControl.CharacterSettingTypes type) {
		if (unlockCharacterSettings == null) {
			return;
		}

		string value = string.Empty;
		switch (type) {
		case SliderControl.CharacterSettingTypes.Size:
			value = "You can now edit the size of your character.\nGo in the characters selection.";
			break;
		case SliderControl.CharacterSettingTypes.Weight:
			value = "You can now edit the weight of your character.\nGo in the characters selection.";
			break;
		case SliderControl.CharacterSettingTypes.Color:
			value = "You can now edit the color of your character.\nGo in the characters selection.";
			break;
		}

		if (string.IsNullOrEmpty(value)) {
			return;
		}

		GameObject alert = Instantiate (unlockCharacterSettings, Vector3.zero, Quaternion.identity) as GameObject;
		// The prefab needs a Window/Body child that has a Text component.
		Text window = alert.transform.FindChild ("Window").FindChild ("Body").GetComponent<Text>();
		window.text = value;
	}
}
