/*
 * Only registers itself as Global.powerBar when its object wakes.
 */
using UnityEngine;

public class PowerBar : MonoBehaviour {

    void Awake() {
        Global.powerBar = this;
    }
}
