/*
 * Spawns a copy of the size, weight or colour help bubble at the world origin when the matching
 * button calls it. An unset prefab makes the call do nothing.
 */
using UnityEngine;

/*
 * Control Bubble help on options sliders (size, weight, color)
 */

public class HelpButtonControl : MonoBehaviour {
	
	public Transform sizeAlert,weightAlert,colorAlert;
	
	
	
	//--- Sliders
	public void ShowSizeSliderAlert()
	{
		if(sizeAlert == null)
			return;
		
		// The field now holds the new instance, so a second call clones that instance rather than
		// the first prefab.
		sizeAlert = Instantiate(sizeAlert,Vector3.zero,Quaternion.identity) as Transform;
	}
	public void ShowWeightSliderAlert()
	{
		if(weightAlert == null)
			return;
		
		weightAlert = Instantiate(weightAlert,Vector3.zero,Quaternion.identity) as Transform;
	}
	
	public void ShowColorAlert()
	{
		if(colorAlert == null)
			return;
		
		colorAlert = Instantiate(colorAlert,Vector3.zero,Quaternion.identity) as Transform;
	}
}
