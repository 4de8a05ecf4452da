using UnityEngine;

/// <summary>
/// Lives on the Global object. A diamond a puppet touches is taken: one more saved diamond, and the
/// online report of the new total.
/// </summary>
public class DiamondManager : MonoBehaviour {
    public int roundDiamonds;

    void Awake() {
        Global.diamondManager = this;
    }

    public void Init() {
        roundDiamonds = 0;
    }

    public void Take(GameObject diamond) {
        // Hidden at once, so a second part touching it in the same frame takes nothing.
        if (!diamond.activeSelf) {
            return;
        }
        diamond.SetActive(false);
        Destroy(diamond);
        roundDiamonds++;
        Global.save.AddDiamond();
        Global.googlePlay.CheckDiamonds(Global.save.GetDiamonds());
    }
}
