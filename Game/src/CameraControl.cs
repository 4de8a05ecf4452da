using UnityEngine;

/// <summary>Keeps the camera at offset from its target, once a script gives it one.</summary>
public class CameraControl : MonoBehaviour {
    public Transform target;
    public Vector3 offset = new Vector3(0, 2, -10);

    void Awake() {
        Global.cameraControl = this;
    }

    void LateUpdate() {
        if (target != null) {
            transform.position = target.position + offset;
        }
    }
}
