using UnityEngine;

/// <summary>
/// On each part of a puppet: a diamond it touches is taken, and any other collision goes to the
/// puppet's control, which scores it.
/// </summary>
public class PuppetPart : MonoBehaviour {
    public BodyParts part;

    void OnCollisionEnter(Collision collision) {
        if (collision.gameObject.tag == "Diamond") {
            Global.diamondManager.Take(collision.gameObject);
        }
        else {
            Global.puppetControl.Hit(part, collision);
        }
    }
}
