using System.Collections.Generic;

public partial class RMScript {

    /// <summary>
    /// Adds flat hitpoints to a unit type and raises them by a percentage (0.5 is 50%).
    /// </summary>
    private void UtilsCT_ModifyUnitHealth(int playerId, string unitType, float flat, float percent) {
        CreateTrigger("UtilsCT_Change_" + m_CurrentCTTriggerIndex++, true, true);
        TriggerEffect_ModifyHitpoints(playerId, unitType, flat, percent);
    }

    /// <summary>
    /// Adds flat melee damage to a unit type and raises its hack, pierce and crush parts by the
    /// three percentages.
    /// </summary>
    private void UtilsCT_ModifyUnitMeleeDPS(int playerId, string unitType, float flat, float hackPercent, float piercePercent, float crushPercent) {
        CreateTrigger("UtilsCT_Change_" + m_CurrentCTTriggerIndex++, true, true);
        TriggerEffect_ModifyDamage(playerId, unitType, "Melee", flat, hackPercent, piercePercent, crushPercent);
    }

    /// <summary>
    /// Adds flat ranged damage to a unit type and raises its hack, pierce and crush parts by the
    /// three percentages.
    /// </summary>
    private void UtilsCT_ModifyUnitRangedDPS(int playerId, string unitType, float flat, float hackPercent, float piercePercent, float crushPercent) {
        CreateTrigger("UtilsCT_Change_" + m_CurrentCTTriggerIndex++, true, true);
        TriggerEffect_ModifyDamage(playerId, unitType, "Ranged", flat, hackPercent, piercePercent, crushPercent);
    }

    /// <summary>
    /// Sets the pop cost of each listed unit type to 0, so spawned waves never stall the player on
    /// the population cap.
    /// </summary>
    private void UtilsCT_ForcePlayerPopCosts(int playerId, List<string> unitTypes) {
        CreateTrigger("UtilsCT_Change_" + m_CurrentCTTriggerIndex++, true, true);
        foreach (string unitType in unitTypes) {
            TriggerEffect_SetPopCost(playerId, unitType, 0);
        }
    }
}
