/*
 * Holds this Rigidbody frozen (kinematic, no gravity) from Awake, then checks
 * Global.isRigidbodyBlocked each frame and, the first time it reads false, turns physics on once.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class BlockRigidBody : MonoBehaviour {
    
    bool blocked = true;
    void Awake()
    {
        rigidbody.useGravity = false;
        rigidbody.isKinematic = true;
    }

	void Update ()
    {
        if (!blocked)
            return;

        if (!Global.isRigidbodyBlocked)
        {
            blocked = false;
            StartRigidbody();
        }
	}

    void StartRigidbody()
    {
        rigidbody.useGravity = true;
        rigidbody.isKinematic = false;
    }
}
