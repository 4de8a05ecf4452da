using UnityEngine;

/// <summary>Turns its object about sensRotation by speed degrees a second.</summary>
public class Rotation : MonoBehaviour {
    public float speed;
    public Vector3 sensRotation;

    void Update() {
        transform.Rotate(sensRotation * speed * Time.deltaTime);
    }
}
