using System;

public partial class RMScript {

    /// <summary>
    /// The named scenario area's location as trigger effects take it. An unknown area is reported
    /// and gives an empty string.
    /// </summary>
    private string UtilsAH_ConvertAreaToTriggerString(string areaName) {
        if (!ScenarioAreas.TryGetValue(areaName, out (float X, float Z) location)) {
            Info("Scenario area not found: " + areaName);
            return "";
        }
        return FormattableString.Invariant($"{location.X},{location.Z}");
    }

    /// <summary>
    /// Creates a trigger that sets ATTACK_COMPLETE to 1, delay seconds after its conditions hold,
    /// and returns its name. The caller adds the conditions.
    /// </summary>
    private string UtilsAH_AddTrigger_ATTACK_COMPLETE(float delay, bool active) {
        string strTriggerName = "UtilsAH_ATTACK_COMPLETE_" + m_CurrentForceCompleteIndex++;
        CreateTrigger(strTriggerName, active, false);
        TriggerEffect_QuestVarSet("ATTACK_COMPLETE", 1, delay);
        return strTriggerName;
    }
}
