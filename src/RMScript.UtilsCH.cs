public partial class RMScript {

    /// <summary>
    /// Unit name prefixes by civ. Civ numbers are 1-based, so civ n is entry n-1, as in the
    /// m_TechData tables.
    /// </summary>
    private static readonly string[] m_CivUnitPrefix = new string[] { "Gr", "Eg", "Ce", "Pe", "Ba", "No", "Ro", "In" };

    /// <summary>
    /// Wall and tower techs for ages 1 to 4, one row per MiscTechType. Civs matching 5 have their
    /// own tower techs.
    /// </summary>
    private static readonly int[,] m_TechData_Misc = new int[,] {
        { 53, 54, 268, 302 },
        { 57, 58, 59, 302 }
    };
    private static readonly int[] m_TechData_MiscTowerCiv5 = new int[] { 1502, 1503, 1504, 302 };

    private bool UtilsCH_IsCivMatching(int playerId, int civ) {
        return GetPlayerCiv(playerId) == civ;
    }

    private string UtilsCH_GetFortress(int playerId) {
        return m_CivUnitPrefix[GetPlayerCiv(playerId) - 1] + "_Bldg_Fortress";
    }

    private string UtilsCH_GetGuardtower(int playerId) {
        return m_CivUnitPrefix[GetPlayerCiv(playerId) - 1] + "_Bldg_GuardTower";
    }

    private int UtilsCH_GetAgeTechID(int playerId, int age) {
        return m_TechData_Age[GetPlayerCiv(playerId) - 1, age - 2];
    }

    private int UtilsCH_GetMiscTechByTypeAndAge(int playerId, MiscTechType type, int age) {
        if (type == MiscTechType.TechTOW && UtilsCH_IsCivMatching(playerId, 5)) {
            return m_TechData_MiscTowerCiv5[age - 1];
        }
        return m_TechData_Misc[(int)type, age - 1];
    }

    /// <summary>
    /// One trigger that fires at the given time and makes every wall and tower tech of ages 1 up to
    /// the tech levels' age active.
    /// </summary>
    private void UtilsCH_UpgradeTech(int playerId, TechLevelSet techLevels, float time, bool runImmediately = false) {
        CreateTrigger("UtilsCH_UpgradeTech_" + m_CurrentCHTriggerIndex++, true, runImmediately);
        TriggerCondition_Timer(time);
        for (int age = 1; age <= techLevels.Age; age++) {
            TriggerEffect_SetTechStatus(playerId, UtilsCH_GetMiscTechByTypeAndAge(playerId, MiscTechType.TechWAL, age), m_TechStatusActive);
            TriggerEffect_SetTechStatus(playerId, UtilsCH_GetMiscTechByTypeAndAge(playerId, MiscTechType.TechTOW, age), m_TechStatusActive);
        }
    }
}

public enum MiscTechType { TechWAL, TechTOW }

/// <summary>
/// The tech levels that come with an age: every age from 1 up to it.
/// </summary>
public class TechLevelSet {
    public TechLevelSet(int age) { Age = age; }
    public int Age { get; }
}
