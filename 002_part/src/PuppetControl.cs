using UnityEngine;

/// <summary>On the puppet's root: launches it when the player shoots.</summary>
public class PuppetControl : MonoBehaviour {
    public Vector3 forceDirection = new Vector3(0, 1, 1);

    void Awake() {
        Global.puppetControl = this;
    }

    /// <summary>Launches the puppet the way the level's type says.</summary>
    public void Shot() {
        Global.hasShot = true;
        Global.canChangePosition = false;

        switch (Global.puppetLoad.gameType) {
            case LevelTypes.Normal:
                PrepareRigidbody();
                Global.puppet.rigidbody.AddForce(ForceHelper.GetForce(ForceHelper.ForceType.Normal));
                break;
            case LevelTypes.Catapulte:
                FindObjectOfType<CatapulteControl>().Hit();
                break;
            case LevelTypes.Vehicule:
            case LevelTypes.Bullet:
                foreach (VehiculeControl vehicule in FindObjectsOfType<VehiculeControl>()) {
                    vehicule.Run();
                }
                break;
        }
    }

    /// <summary>Releases the puppet at once: its bodies fall and take forces.</summary>
    public void PrepareRigidbody() {
        foreach (Rigidbody body in GetComponentsInChildren<Rigidbody>()) {
            Release(body);
        }
        Release(Global.puppet.rigidbody);
        Global.isRigidbodyBlocked = false;
        Global.AddPhysics();
    }

    void Release(Rigidbody body) {
        body.isKinematic = false;
        body.useGravity = true;
    }
}
