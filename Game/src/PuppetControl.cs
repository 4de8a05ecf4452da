using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On the puppet's root: launches it when the player shoots, scores its hits, and ends the round
/// when the hits stop.
/// </summary>
public class PuppetControl : MonoBehaviour {
    public Vector3 forceDirection = new Vector3(0, 1, 1);

    float shotTime;
    bool ended;
    Dictionary<BodyParts, int> hits = new Dictionary<BodyParts, int>();

    void Awake() {
        Global.puppetControl = this;
    }

    /// <summary>Launches the puppet the way the level's type says.</summary>
    public void Shot() {
        Global.hasShot = true;
        Global.canChangePosition = false;
        shotTime = Time.time;

        switch (Global.puppetLoad.gameType) {
            case LevelTypes.Normal:
                PrepareRigidbody();
                Global.puppet.rigidbody.AddForce(ForceHelper.GetForce(ForceHelper.ForceType.Normal));
                break;
            case LevelTypes.Catapulte:
                FindObjectOfType<CatapulteControl>().Hit();
                break;
            case LevelTypes.Vehicule:
            case LevelTypes.Bullet:
                foreach (VehiculeControl vehicule in FindObjectsOfType<VehiculeControl>()) {
                    vehicule.Run();
                }
                break;
        }
    }

    /// <summary>Releases the puppet at once: its bodies fall and take forces.</summary>
    public void PrepareRigidbody() {
        foreach (Rigidbody body in GetComponentsInChildren<Rigidbody>()) {
            Release(body);
        }
        Release(Global.puppet.rigidbody);
        Global.isRigidbodyBlocked = false;
        Global.AddPhysics();
    }

    /// <summary>
    /// Scores a part's collision after the shot: impact speed x 100, times the multiplier bonus when
    /// chosen. Collisions between the puppet's own parts, and a part's hits past the limit, score
    /// nothing.
    /// </summary>
    public void Hit(BodyParts part, Collision collision) {
        if (!Global.hasShot || ended || collision.gameObject.GetComponent<PuppetPart>() != null) {
            return;
        }
        int count;
        hits.TryGetValue(part, out count);
        hits[part] = ++count;
        if (count > Global.MAX_SAME_PART_HITED) {
            return;
        }

        float multiplier = 1f;
        if (Global.currentItem == ShopItems.Multiplier) {
            multiplier = Bonus.GetMultiplier(Global.save.GetUpgradeLevel(ShopItems.Multiplier.ToString()));
        }
        Global.score += (int)(collision.relativeVelocity.magnitude * 100 * multiplier);
        Global.lastHit = Time.time;
        Global.scoreText.text = Global.score.ToString();
        Global.maxScoreText.text = Global.save.GetScoreByLevel(Global.level).ToString();
        Global.menu.CheckNewRecord();
        Global.googlePlay.CheckBodyPart(Global.stats.name, part);
    }

    /// <summary>
    /// The round ends MAX_TIME_TO_END seconds after the last scoring hit, or MAX_BLOCKED_TIME
    /// seconds after the shot when nothing has scored.
    /// </summary>
    void Update() {
        if (!Global.hasShot || ended) {
            return;
        }
        bool scored = Global.lastHit > 0;
        float since = Time.time - (scored ? Global.lastHit : shotTime);
        if (since >= (scored ? Global.MAX_TIME_TO_END : Global.MAX_BLOCKED_TIME)) {
            EndRound();
        }
    }

    void EndRound() {
        ended = true;
        if (Global.score > Global.save.GetScoreByLevel(Global.level)) {
            Global.save.SetScoreByLevel(Global.level, Global.score);
        }
        Global.googlePlay.CheckEndGameRewards();
        if (Global.currentItem == ShopItems.Multiplier) {
            Global.save.ShopSubQuantity(ShopItems.Multiplier.ToString());
            Global.currentItem = ShopItems.None;
        }
        Global.bonusChooser.HideBonus();

        int played = Global.save.GetGamesPlayed();
        Unlock(SliderControl.CharacterSettingTypes.Size, played >= 5);
        Unlock(SliderControl.CharacterSettingTypes.Weight, played >= 10);
        Unlock(SliderControl.CharacterSettingTypes.Color, played >= 15);
        Global.pauseMenu.ShowEndGame();
    }

    void Unlock(SliderControl.CharacterSettingTypes type, bool reached) {
        if (reached && !Global.save.IsUnlockedCharacterSettings(type)) {
            Global.save.UnlockCharacterSettings(type);
            Global.alert.ShowCharacterSettingsAlert(type);
        }
    }

    void Release(Rigidbody body) {
        body.isKinematic = false;
        body.useGravity = true;
    }
}
