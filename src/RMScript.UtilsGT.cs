using System;

public partial class RMScript {

    private readonly string _gtNuggetGuardian = "NuggetGuardian";
    private int _gtCurrentTier;

    /// <summary>
    /// Reads the player's level, held between the starting and the maximum level, and works out
    /// its tier.
    /// </summary>
    private void UtilsGT_PreInit() {
        int playerLevel = Math.Clamp(VariableGet("PlayerLevel", _gtStartingPlayerLevel), _gtStartingPlayerLevel, _gtMaxPlayerLevel);
        _gtCurrentTier = playerLevel / _gtLevelsPerTier;
    }

    /// <summary>
    /// Publishes the tier as a quest variable and strengthens Gaia's nugget guardians. The nugget
    /// entries count tiers from the starting level, so levels 20 to 40 use entries 0 to 4.
    /// </summary>
    private void UtilsGT_Init() {
        CreateTrigger("UtilsGT_Tier_" + _gtCurrentTrackingIndex++, true, true);
        TriggerEffect_QuestVarSet(_gtPlayerTier, _gtCurrentTier);

        int entry = _gtCurrentTier - _gtStartingPlayerLevel / _gtLevelsPerTier;
        UtilsCT_ModifyUnitHealth(0, _gtNuggetGuardian, _gtNuggetHp[entry], 0f);
        UtilsCT_ModifyUnitMeleeDPS(0, _gtNuggetGuardian, 0f, _gtNuggetMeleeDps[entry], _gtNuggetMeleeDps[entry], _gtNuggetMeleeDps[entry]);
        UtilsCT_ModifyUnitRangedDPS(0, _gtNuggetGuardian, 0f, _gtNuggetRangedDps[entry], _gtNuggetRangedDps[entry], _gtNuggetRangedDps[entry]);
    }
}
