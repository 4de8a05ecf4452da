/*
 * Passes a reset request to Global.playerSelection's ResetParametters.
 */
using UnityEngine;

public class ResetDefaultCharacterSettings : MonoBehaviour
{
    public void ResetSettings()
    {
        Global.playerSelection.ResetParametters();
    }
}
