using UnityEngine;

/// <summary>
/// A character's own values. name is the character's name, which a copy of the object keeps
/// as it is, without "(Clone)".
/// </summary>
public class PuppetStats : MonoBehaviour {
    public new string name;
    public float weigth = 1f;
    public float forceMultiplier = 1f;
    public Material baseMaterial;

    void Awake() {
        Global.stats = this;
    }
}
