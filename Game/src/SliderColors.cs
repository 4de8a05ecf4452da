using UnityEngine;

/*
 * Deals with color 
 * Grab color and color puppet accordingly
 */

public class SliderColors : MonoBehaviour {

	/// <summary>
	/// The hex string is saved as-is, then converted so the shown puppet changes at once.
	/// </summary>
	public void SetColor(string color)
	{
		//Save new value
		Global.save.SetColorByCharacter(Global.playerSelection.currentPuppet,color);
		
		//Convert hex value to Color and updates the puppet
		Global.playerSelection.UpdateColor(ColorHelper.HexToColor(color));
	}
}
