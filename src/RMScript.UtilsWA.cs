/*
 * Turns a wave into timed triggers, one per group, each creating the wave's units for player 2 and
 * then attack-moving them. The group name serves as both the trigger's name and the units' group
 * name, so the attack-move reaches just the units that trigger created, and m_CurrentGroupIndex
 * keeps names unique across waves. The single-unit overload wraps its unit in a one-entry list and
 * defers to the list version.
 */
using System.Collections.Generic;

public partial class RMScript {

    private void UtilsWA_SpawnWave(float startingDelay, float stepDelay, string unitName, int count, int groupCount, float groupInterval, List<string> spawnLocList, List<string> targetLocList) {
        UtilsWA_SpawnWave(startingDelay, stepDelay, new List<UnitDataSet>() { new UnitDataSet(unitName, count) }, groupCount, groupInterval, spawnLocList, targetLocList);
    }

    /// <summary>
    /// Group g (from 0) is created for player 2 at startingDelay + g*groupInterval at spawn location
    /// g % count, and sent stepDelay seconds later to attack-move to target g % count.
    /// </summary>
    private void UtilsWA_SpawnWave(float startingDelay, float stepDelay, List<UnitDataSet> unitData, int groupCount, float groupInterval, List<string> spawnLocList, List<string> targetLocList) {
        // A groupCount of 0 or less creates no trigger; an empty spawn or target list makes the
        // modulo below throw DivideByZeroException.
        for (int group = 0; group < groupCount; group++) {
            string strGroupName = "UtilsWA_Group_" + m_CurrentGroupIndex++;
            CreateTrigger(strGroupName, true, false);
            TriggerCondition_Timer(startingDelay + group * groupInterval);
            foreach (UnitDataSet unit in unitData) {
                // Every unit entry spawns at the same location under the same group, so a group
                // holds all the counts together, as with 8 Vimana plus 8 Fireship in naval wave 9.
                TriggerEffect_CreateUnits(2, unit.UnitName, unit.Count, spawnLocList[group % spawnLocList.Count], strGroupName);
            }
            TriggerEffect_AttackMoveGroup(strGroupName, targetLocList[group % targetLocList.Count], stepDelay);
        }
    }
}

public class UnitDataSet {
    public UnitDataSet(string unitName, int count) { UnitName = unitName; Count = count; }
    public string UnitName { get; }
    public int Count { get; }
}

public class WaveDataSet {
    public WaveDataSet(int waveIndex, List<UnitDataSet> unitData, int groupCount, float groupInterval, List<string> spawnLocList, List<string> targetLocList) {
        WaveIndex = waveIndex;
        UnitData = unitData;
        GroupCount = groupCount;
        GroupInterval = groupInterval;
        SpawnLocList = spawnLocList;
        TargetLocList = targetLocList;
    }
    public int WaveIndex { get; }
    public List<UnitDataSet> UnitData { get; }
    public int GroupCount { get; }
    public float GroupInterval { get; }
    public List<string> SpawnLocList { get; }
    public List<string> TargetLocList { get; }
}
