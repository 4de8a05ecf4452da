/*
 * On release, plays the menu sound and slides the level pages one step in this arrow's direction.
 * Presses are ignored while a slide is still running.
 */
using UnityEngine;

public class MainMenuArrow : MonoBehaviour {
    public bool isNext;
    public Transform levelsObject;

    MainMenuControl mc;

    void Start() {
        mc = levelsObject.GetComponent<MainMenuControl>();
    }

    public void OnMouseUp() {
        if (Global.isMenuMove) {
            return;
        }
        Camera.main.audio.PlayOneShot(Global.SoundControl.PopMenu);
        mc.Move(isNext);
    }
}
