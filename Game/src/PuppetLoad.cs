using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads the chosen character into the level at its first start position, with its saved size,
/// weight and colour, before the level scripts' Start reads Global.puppet.
/// </summary>
public class PuppetLoad : MonoBehaviour {
    public List<GameObject> characters;
    public List<Transform> startPositions;
    public LevelTypes gameType;

    Transform puppetRoot;
    int position;

    void Awake() {
        Global.puppetLoad = this;

        string character = Global.save.GetCharacter();
        GameObject prefab = characters.Find(c => c.name == character) ?? characters[0];
        puppetRoot = (Instantiate(prefab, startPositions[0].position, startPositions[0].rotation) as GameObject).transform;
        puppetRoot.localScale = Vector3.one * Global.save.GetSizeByCharacter(character);

        PuppetStats stats = puppetRoot.GetComponent<PuppetStats>();
        stats.weigth = Global.save.GetWeightByCharacter(character);
        stats.baseMaterial.color = ColorHelper.HexToColor(Global.save.GetColorByCharacter(character));
        foreach (Transform bone in puppetRoot.FindChild("Bones")) {
            bone.renderer.material = stats.baseMaterial;
            if (bone.tag == "Body") {
                Global.puppet = bone;
            }
        }
        Global.stats = stats;
        Global.puppetControl = puppetRoot.GetComponent<PuppetControl>();
    }

    public void NextPosition() {
        Move(1);
    }

    public void PrevPosition() {
        Move(-1);
    }

    /// <summary>Steps through the start positions, wrapping, only before the shot.</summary>
    void Move(int step) {
        if (!Global.canChangePosition || Global.hasShot) {
            return;
        }
        position = (position + step + startPositions.Count) % startPositions.Count;
        puppetRoot.position = startPositions[position].position;
    }
}
