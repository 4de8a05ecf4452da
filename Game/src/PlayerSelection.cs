using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
#region Legend
/*
	* bellow the list of all puppets
	* index : current index choosen
	* hasMove : condition to prevent the carousel to animate too fast
	* currentPuppet : name of the current puppet
	*/

#endregion

public class PlayerSelection : MonoBehaviour {
	/// <summary>
	/// Carousel: one puppet sits centred, and the others slide in from x = ±20 and are destroyed
	/// 0.5 s after leaving.
	/// </summary>
	public List<Transform> players;
	public bool hasMoved;
	[HideInInspector]
	public bool canPush = true;
	public int index;
	public string currentPuppet;
	public Transform currentPuppetObject;
	public Transform puppetName;

	[HideInInspector]
	public Text puppetNameText;
	
	private Transform prev,next,start;
	private Hashtable hash = new Hashtable();
	private Vector3 offset = new Vector3(20,0,0);
	private float offsetTop = -3.5f;
	private float offsetRight = 5, offsetX; 
	private SliderControl sliderControl;

	
	[HideInInspector]
	public PuppetStats stats;
	
	#region Awake
	/// <summary>
	/// Registers in Awake so SliderColors and other scripts can reach this through Global.
	/// </summary>
	void Awake()
	{
		//set the ref of this script to the Global instance
		Global.playerSelection = this;
		
		//get some components
		sliderControl = GameObject.Find("ConfigurationSliders").GetComponent<SliderControl>();
		// Set in Awake because ChooseButton reads it in its Start.
		puppetNameText = puppetName.GetComponent<Text>();
	}
	#endregion
	
	#region  Start - Init default puppet choose
	void Start () 
	{
		//destroy Global gameObject is the first scene is player selection 
		Destroy(GameObject.Find("Global"));

		//Set back the timescale to normal
		Time.timeScale = 1f;
		//Set Gravity to default
		Physics.gravity = Vector3.zero;
		
		//init puppet selection
		index = 0;
		// The first puppet is tracked as start; the first slide in either direction removes it
		// through the start flag.
		start = Instantiate(players[index],new Vector3(0,offsetTop,offsetRight),Quaternion.identity) as Transform;
		currentPuppet = Characters.GetName(players[index].name);
		currentPuppetObject = players[index];
		
		//update config sliders
		sliderControl.UpdateSlider(currentPuppet);

		AddComp(start.gameObject);
		
		//tracking
		if(Analytics.instance)
		{
			Analytics.instance.LogScreen("Player Selection");
		}
	}
	#endregion
	
	#region Update - fixed the position of puppet choose
	void Update ()
	{
		// Pins the container that AddComp parents every puppet to.
		transform.position = new Vector3(offsetX,0,offsetRight);
	}
	#endregion
	
	
	#region Next - animate and destroy/create puppets
	public void Next()
	{
		// Wraps past the last entry; with 4 players, index 3 goes to 0.
		index++;
		if(index>=players.Count)
		{
			index = 0;
		}
		// The puppet that was centred becomes prev, so it is the one slid out below.
		if(next)
			this.prev = next;
		
		// Spawned 20 units right of centre, off screen, then tweened in.
		next = Instantiate(players[index],new Vector3(20+offsetX,offsetTop,offsetRight),Quaternion.identity) as Transform;
		currentPuppet = Characters.GetName(players[index].name);
		currentPuppetObject = players[index];
		
		sliderControl.UpdateSlider(currentPuppet);

		AddComp(next.gameObject);
		
		//check start flag
		if(start != null){
			GetOutTheScreen(start.gameObject,true,true);
		}else if(prev!=null){
			GetOutTheScreen(prev.gameObject,true);
		}
		
		PutCenterOfTheScreen(next.gameObject);
	}
	#endregion
	
	#region Previous - animate and destroy/create puppets
	public void Prev()
	{
		// Wraps below zero; with 4 players, index 0 goes to 3.
		index--;
		if(index<0)
		{
			index = players.Count-1;
		}
		// This mirrors Next: the centred puppet becomes next and leaves to the right.
		if(prev)
			this.next = prev;
		
		prev = Instantiate(players[index],new Vector3(-20+offsetX,offsetTop,offsetRight),Quaternion.identity) as Transform;
		currentPuppet = Characters.GetName(players[index].name);
		currentPuppetObject = players[index];
		
		sliderControl.UpdateSlider(currentPuppet);
		
		AddComp(prev.gameObject);
		
		//check start flag
		if(start != null){
			GetOutTheScreen(start.gameObject,false,true);
		}else if(next!=null){
			GetOutTheScreen(next.gameObject,false);
		}
		
		PutCenterOfTheScreen(prev.gameObject);
	}
	#endregion
	
	
	#region Add comp properties to selecting puppet
	private void AddComp(GameObject obj)
	{
		// stats always follows the newest puppet, so SetGUI and UpdateColor act on it.
		stats = obj.GetComponent<PuppetStats>();
		
		obj.transform.parent = transform;
		//disable puppetControl && add rotation
		obj.GetComponent<PuppetControl>().enabled = false;
		Rotation r = obj.AddComponent<Rotation>();
		r.enabled = true;
		r.speed = 50f;
		r.sensRotation = Vector3.up;
		
		//-- reset the lock to moove puppet choose
		StartCoroutine("ResetHasMoved");
		
		SetGUI();
	}
	#endregion
	
	#region Caroussel Animation
	
	//first condition : animate to left or right
	private void GetOutTheScreen(GameObject obj,bool isNext,bool isStart = false)
	{
		hash=new Hashtable();
		hash.Add("time",0.5f);
		hash.Add("easetype","easeoutbounce");
		// Next sends the old puppet to x = -20 and Prev sends it to x = 20, opposite to where the
		// new one enters.
		hash.Add("position",isNext?new Vector3(-20,offsetTop,offsetRight):new Vector3(20,offsetTop,offsetRight));

		iTween.MoveTo(obj, hash);
		
		// The destroy delay matches the 0.5 s tween, so the object goes as it reaches the edge.
		Destroy(obj,0.5f);
		
		// After the first slide, only prev and next are used.
		if(isStart)
			start=null;
	}
	
	private void PutCenterOfTheScreen(GameObject obj)
	{
		hash=new Hashtable();
		hash.Add("time",0.5f);
		hash.Add("easetype","easeoutbounce");
		hash.Add("position",new Vector3(offsetX,offsetTop,offsetRight));
		
		iTween.MoveTo(obj, hash);
	}
	#endregion

	#region Reset lock to moove puppet choose
	IEnumerator ResetHasMoved(){
		yield return new WaitForSeconds(0.5f);
		hasMoved =true;
	}
	#endregion
	
	#region sets datas to GUI
	private void SetGUI()
	{
		if(!stats)
			return;
		
		puppetNameText.text = stats.name;
	}
	#endregion
	
	#region resets datas to GUI - called by connected button
	public void ResetParametters(){
		//set default values
		float defaultSize = SizeHelper.GetDefaultSizeByCharacter(currentPuppet);
		
		// Defaults are saved first; Reset then moves the sliders, and their listeners save the
		// same values again.
		Global.save.SetSizeByCharacter(currentPuppet, defaultSize);
		float defaultWeight = WeightHelper.GetDefaultWeightByCharacter(currentPuppet);
		
		Global.save.SetWeightByCharacter(currentPuppet, defaultWeight);
		
		Color defaultColor = ColorHelper.GetDefaultColorByCharacter(currentPuppet);
		// Colour is stored as a hex string, the same form SliderColors saves.
		string defaultColorHex = ColorHelper.ColorToHex(defaultColor);
		
		Global.save.SetColorByCharacter(currentPuppet,defaultColorHex);
		
		//reset sliders values
		Global.sliderControl.Reset(defaultSize,defaultWeight);
		
		//reset puppet color
		UpdateColor(defaultColor);
	}
	#endregion

	#region Update Color of current puppet and its limbs 
	//callbacks
	public void UpdateColor(Color color)
	{
		stats.baseMaterial.color = color;

		// Every direct child of the shown puppet's "Bones" is given the base material that now
		// holds the new colour.
		foreach(Transform bone in stats.transform.FindChild("Bones"))
		{
			bone.renderer.material = stats.baseMaterial;
		}
	}
	#endregion
}
