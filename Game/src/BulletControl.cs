using UnityEngine;

public class BulletControl : MonoBehaviour
{
    private bool isHitted;

    // Use this for initialization
    void Start()
    {
        // Tells the puppet loader which kind of level this is.
        Global.puppetLoad.gameType = LevelTypes.Bullet;
    }

    void OnCollisionEnter(Collision obj)
    {
        // Only puppet parts or the body count as a hit, and only the first one launches the puppet.
        if ((obj.transform.tag == "PuppetPart" || obj.transform.tag == "Body") && !isHitted)
        {
            isHitted = true;
            // The camera follows BodyTarget if the scene has one, otherwise Body.
            if (GameObject.FindGameObjectWithTag("BodyTarget"))
                Global.cameraControl.target = GameObject.FindGameObjectWithTag("BodyTarget").transform;
            else if (GameObject.FindGameObjectWithTag("Body"))
                Global.cameraControl.target = GameObject.FindGameObjectWithTag("Body").transform;
			
			Global.puppetControl.PrepareRigidbody();

            Vector3 f = ForceHelper.GetForce(ForceHelper.ForceType.Bullet);
            // A relative force is applied along the puppet's own axes, so its direction turns with
            // the puppet.
            Global.puppet.rigidbody.AddRelativeForce(f);


            //tracking
            if (Analytics.instance)
            {
                Analytics.instance.EventTracking("Bullet shot");
            }
        }
    }
}
