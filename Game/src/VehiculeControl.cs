/*
 * Runs a vehicle level. Start sets the level type, makes the vehicle the puppet's parent by
 * default, and prepares the rigidbody early when isUnder is set. After Run, Update adds a fixed
 * step to the velocity every frame. The first hit by a puppet part or body prepares the rigidbody
 * if needed and aims the camera. It may also push the puppet or remove the vehicle.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class VehiculeControl : MonoBehaviour
{
    public Vector3 direction;
    public bool isUnder;
    public bool DestroyWhenHitted;
    public bool AddForceWhenHitted;
    public bool PuppetIsChild = true;
    private bool move;
    private bool isHitted;
    private Vector3 movement;

    void Start()
    {
    	Global.puppetLoad.gameType = LevelTypes.Vehicule;

        if (isUnder)
            Global.puppetControl.PrepareRigidbody();

        if (PuppetIsChild)
            Global.puppet.parent = transform;
    }

    void Update()
    {
        if (move)
        {
            gameObject.transform.rigidbody.velocity += movement;
        }
    }

    void OnCollisionEnter(Collision obj)
    {
        // Only the first puppet part to touch the vehicle launches the puppet.
        if ((obj.transform.tag == "PuppetPart" || obj.transform.tag == "Body") && !isHitted)
        {
            isHitted = true;
			// When isUnder is set, Start has already prepared the rigidbody, so it is prepared
			// only once.
			if(!isUnder)
				Global.puppetControl.PrepareRigidbody();
			
            if (GameObject.FindGameObjectWithTag("BodyTarget"))
                Global.cameraControl.target = GameObject.FindGameObjectWithTag("BodyTarget").transform;
            else if (GameObject.FindGameObjectWithTag("Body"))
                Global.smoothFollow.target = GameObject.FindGameObjectWithTag("Body").transform;

            if (AddForceWhenHitted)
                Global.puppet.rigidbody.AddForce(new Vector3(0, 1, 1)*1500);
			
			
			if(DestroyWhenHitted)
				Destroy(gameObject);
        }
    }

    public void Run()
    {
        // The step is fixed from this frame's deltaTime and then added every frame, so speed keeps
        // growing. For example, direction (0,0,1), forcePower 30 and deltaTime 0.02 give 0.02 per
        // frame.
        movement = direction * Global.forcePower * Time.deltaTime/30;
		
        move = true;
    }
}
