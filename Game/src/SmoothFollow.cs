using UnityEngine;

/// <summary>Eases the camera towards offset from its target, once a script gives it one.</summary>
public class SmoothFollow : MonoBehaviour {
    public Transform target;
    public Vector3 offset = new Vector3(0, 2, -10);
    public float damping = 5f;

    void Awake() {
        Global.smoothFollow = this;
    }

    void LateUpdate() {
        if (target != null) {
            transform.position = Vector3.Lerp(transform.position, target.position + offset, damping * Time.deltaTime);
        }
    }
}
