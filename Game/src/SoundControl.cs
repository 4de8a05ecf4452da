using UnityEngine;

/// <summary>Holds the clips the scripts play; PopMenu is the sound of every button.</summary>
public class SoundControl : MonoBehaviour {
    public AudioClip PopMenu;

    void Awake() {
        Global.SoundControl = this;
    }
}
