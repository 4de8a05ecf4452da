using UnityEngine;

/// <summary>Lives on the Global object. Counts the diamonds taken in the current round.</summary>
public class DiamondManager : MonoBehaviour {
    public int roundDiamonds;

    void Awake() {
        Global.diamondManager = this;
    }

    public void Init() {
        roundDiamonds = 0;
    }
}
