/*
 * Sets the level type to catapult, then on Hit puts the puppet's parent under the catapult and
 * swings the catapult by iTween. When the swing ends, it gives the parent back to the one saved in
 * Start and launches the puppet with a physics force, so Start must run before Hit.
 */
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class CatapulteControl : MonoBehaviour
{
    private Transform lastParent;

    // Use this for initialization
    void Start()
    {
        Global.puppetLoad.gameType = LevelTypes.Catapulte;
        lastParent = Global.puppet.parent.parent;

    }

    public void Hit()
    {
        StartAnimation();
    }

    private void StartAnimation()
    {
        Global.puppet.parent.parent = transform;

        var hashtable = new Hashtable();
        hashtable.Add("time", .5f);
        hashtable.Add("rotation", new Vector3(80f, 0, 0));
        hashtable.Add("easetype", "linear");
        // iTween calls EjectPuppet by this name on this object once the half-second rotation ends,
        // so renaming that method stops the launch.
        hashtable.Add("oncomplete", "EjectPuppet");

        iTween.RotateTo(gameObject, hashtable);
    }

    private void EjectPuppet()
    {
        Global.puppet.transform.parent.parent = lastParent;
        Global.puppetControl.PrepareRigidbody();

        // GetForce has already divided by the puppet's weight.
        Vector3 force = ForceHelper.GetForce(ForceHelper.ForceType.Catapulte);

        Global.puppet.rigidbody.AddForce(force);

		//tracking
		if(Analytics.instance)
		{
			Analytics.instance.EventTracking("Catapult shot");
		}
    }
}
