/*
 * Makes this object pulse forever. After a 2.5 s delay it grows to 1.3 times its size over 0.2 s.
 * When that tween ends, EndAnimation shrinks it back to 1, and that tween's callback starts the
 * next grow.
 */
using UnityEngine;
using System.Collections;

public class ButtonAnimation : MonoBehaviour {

    void Start() {
        StartAnimation();
    }

    private void StartAnimation() {
        Hashtable hash = new Hashtable();
        hash.Add("delay", 2.5f);
        hash.Add("time", 0.2f);
        hash.Add("easetype", "easeoutbounce");
        // iTween calls the named method on this object by name when the tween finishes, so
        // renaming either method breaks the loop.
        hash.Add("oncomplete", "EndAnimation");
        hash.Add("scale", new Vector3(1.3f, 1.3f, 1.3f));
        iTween.ScaleTo(gameObject, hash);
    }

    private void EndAnimation() {
        Hashtable hash = new Hashtable();
        hash.Add("time", 0.2f);
        hash.Add("easetype", "easeoutbounce");
        hash.Add("oncomplete", "StartAnimation");
        hash.Add("scale", new Vector3(1f, 1f, 1f));
        iTween.ScaleTo(gameObject, hash);
    }
}
