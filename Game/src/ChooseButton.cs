/*
 * Hides the choose button while the shown puppet is the one saved as the player's pick. When
 * clicked, it saves the shown puppet's name under the GAME_PLAYER preference, hides the button and
 * loads the menu scene. NavigationButtons calls CheckIfCharacterIsSelected after each carousel
 * move, so the button follows the puppet on screen.
 */
using UnityEngine;
using UnityEngine.UI;

/*
 *  Player choose
 */

public class ChooseButton : MonoBehaviour {

	public Transform playerObject;
	PlayerSelection ps;

	
	#region Start
	void Start () 
	{
		ps = playerObject.GetComponent<PlayerSelection>();
		CheckIfCharacterIsSelected();
	}
	#endregion

	#region On click Choose Player
	//callback
	public void OnSelectCharacter()
	{
		Global.menu.ShowLoading();

		PlayerPrefs.SetString("GAME_PLAYER", ps.puppetNameText.text);
		Disable();
		
		//tracking
		if(Analytics.instance)
		{
			Analytics.instance.EventTracking("Player selection " + ps.puppetNameText.text);
		}

		Application.LoadLevel("_Menu");
	}
	#endregion
	
	#region Disable/Activate if character is already selected or not
	public void CheckIfCharacterIsSelected()
	{
		// The saved value was written from the same name text in OnSelectCharacter, so the pick is
		// matched by exact name.
		if(PlayerPrefs.GetString("GAME_PLAYER", null) == ps.puppetNameText.text)
		{
			Disable();
		}
		else
		{
			Enable();
		}
	}
	
	private void Disable()
	{
		transform.GetComponent<Image>().enabled = false;
		transform.GetComponent<Button>().enabled = false;
		// This needs a child named "Text"; without one, GetComponent runs on null and throws.
		transform.FindChild("Text").GetComponent<Text>().enabled = false;	
	}
	
	private void Enable()
	{
		transform.GetComponent<Image>().enabled = true;
		transform.GetComponent<Button>().enabled = true;
		transform.FindChild("Text").GetComponent<Text>().enabled = true;
	}
	#endregion
}
