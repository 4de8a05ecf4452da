/*
 * Steps the puppet carousel forward or back, chosen by isNext, and then refreshes the choose
 * button. Clicks are ignored until PlayerSelection reports hasMoved and canPush. canPush is
 * cleared here and set again 0.6 s later.
 */
using UnityEngine;
using System.Collections;

/*
 *  Control Player selection via carousel buttons
 */

public class NavigationButtons : MonoBehaviour {
	
	public bool isNext;
	public Transform chooseObject;
	
	PlayerSelection ps;
	ChooseButton cb;
	
	#region Start
	void Start () {
		ps = GameObject.Find("Players").GetComponent<PlayerSelection>();
		cb = chooseObject.GetComponent<ChooseButton>();
	}
	#endregion

	#region On Mouse Down, check if players has moved and trigger previous or next gameObject
	public void OnMouseDown()
	{
		if(!ps.hasMoved || !ps.canPush)
			return;
		
		Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);
		ps.canPush=false;
		
		if(isNext)
			ps.Next();
		else
			ps.Prev();
		
		cb.CheckIfCharacterIsSelected();
		StartCoroutine("ResetCanPush");
	}
	#endregion
	
	#region wait until the animation is over before trigger a new animation
	IEnumerator ResetCanPush(){
		// This wait is 0.6 s, longer than the 0.5 s carousel tweens, so a new step starts only
		// after the last one has settled.
		yield return new WaitForSeconds(.6f);
		ps.canPush=true;
	}
	#endregion
}
