using UnityEngine;

/// <summary>Drives a spawned car along x, the other way when inverse, and removes it after lifeTime.</summary>
public class CarMovement : MonoBehaviour {
    public bool inverse;
    public float speed = 10f;
    public float lifeTime = 10f;

    void Start() {
        Destroy(gameObject, lifeTime);
    }

    void Update() {
        transform.position += Vector3.right * (inverse ? -speed : speed) * Time.deltaTime;
    }
}
