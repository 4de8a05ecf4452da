/*
 * Binds the options panel's size and weight sliders to the saved settings of the puppet now shown.
 * Awake registers this object in Global and looks up both sliders. It wires their change events to
 * write each new value for Global.playerSelection.currentPuppet. It also locks every setting the
 * save does not report as unlocked and shows that setting's help bubble. PlayerSelection calls
 * UpdateSlider whenever the shown puppet changes, and calls Reset after it saves the default
 * values.
 */
using UnityEngine;
using UnityEngine.UI;

/*
 * Deals with sliders OptionsPanel -> weight, color, size
 */

public class SliderControl : MonoBehaviour {

	//Sliders
	public Transform sizeSlider;
	private Slider sizeSliderScript;

	public Transform weightSlider;
	private Slider weightSliderScript;

	//Helper bubbles
	public Transform sizeHelp,weightHelp,colorHelp;

	public Transform colorButtons;

	public enum CharacterSettingTypes{Size,Weight,Color};

	void Awake()
	{
		Global.sliderControl = this;

		GetSliders();
		// This runs after GetSliders because DisableSlider reads the slider scripts that
		// GetSliders fills in.
		CheckLockedSliders();
	}

	//Sliders initialisation
	private void GetSliders()
	{
		if(sizeSlider != null)
		{
			sizeSliderScript = sizeSlider.GetComponent<Slider>();
		}

		if(weightSlider!= null)
		{
			weightSliderScript = weightSlider.GetComponent<Slider>();
		}

		// Both slider fields must be assigned; if either is missing, its script stays null and
		// adding the listener throws.
		sizeSliderScript.onValueChanged.AddListener(SizeSliderOnValueChange); //Size
		weightSliderScript.onValueChanged.AddListener(WeightSliderOnValueChange); //Weight
	}

	//callback according to object's state
	private void CheckLockedSliders()
	{
		bool isUnlockedSize = Global.save.IsUnlockedCharacterSettings(CharacterSettingTypes.Size);
		if(!isUnlockedSize)
		{
			DisableSlider(CharacterSettingTypes.Size);
		}

		bool isUnlockedWeight = Global.save.IsUnlockedCharacterSettings(CharacterSettingTypes.Weight);
		if(!isUnlockedWeight)
		{
			DisableSlider(CharacterSettingTypes.Weight);
		}

		bool isUnlockedColor = Global.save.IsUnlockedCharacterSettings(CharacterSettingTypes.Color);
		if(!isUnlockedColor)
		{
			DisableSlider(CharacterSettingTypes.Color);
		}
	}
	
	private void DisableSlider(CharacterSettingTypes type)
	{
		Slider s = null;
		Transform help = null;

		switch(type)
		{
			case CharacterSettingTypes.Size: s = sizeSliderScript; help = sizeHelp;break;
			case CharacterSettingTypes.Weight: s = weightSliderScript;  help = weightHelp;break;
			// Colour has no slider, so s stays null here and only the colour buttons are locked.
			case CharacterSettingTypes.Color: LockColorButtons();help = colorHelp;break;
		}

		if(help != null)
		   help.gameObject.SetActive(true);

		if(s != null)
		{
			s.interactable = false;
		}
	}

	//find the desired character's settings and update the sliders's position accordingly
	public void UpdateSlider(string characterName)
	{
		float size = Global.save.GetSizeByCharacter(characterName);
		float weight = Global.save.GetWeightByCharacter(characterName);

		// Setting value raises onValueChanged when the value differs, so the callbacks write these
		// values back to the save. currentPuppet must already name this character, and
		// PlayerSelection sets it before calling.
		sizeSliderScript.value = size;
		weightSliderScript.value = weight;
	}

	//Called by Button reset -> set default sliders position
	public void Reset(float s,float w)
	{
		sizeSliderScript.value = s;
		weightSliderScript.value = w;
	}

	//Method to lock color buttonsin the color bubble
	private void LockColorButtons()
	{
		if(colorButtons == null)
			return;
		
		// Every direct child of colorButtons must carry a Button, or b is null and the next line
		// throws.
		foreach(Transform button in colorButtons)
		{
			Button b = button.GetComponent<Button>();
			b.interactable = false;
		}
	}


	#region Callbacks
	//-- Size
	private void SizeSliderOnValueChange(float value)
	{
		Global.save.SetSizeByCharacter(Global.playerSelection.currentPuppet,value);
	}


	//-- Weight
	private void WeightSliderOnValueChange(float value)
	{
		Global.save.SetWeightByCharacter(Global.playerSelection.currentPuppet,value);
	}
	#endregion
}
