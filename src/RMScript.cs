/*
 * Loads a scenario map from a quest variable and then scripts its enemy side: victory triggers, a
 * wave counter, timed spawn waves and per-difficulty boosts for computer players. Main reads the
 * difficulty flags and the main and coop player IDs into fields, builds the map, and then calls
 * SetupWaves followed by AddDPSHandlers for team 1. SetupWaves turns named areas into trigger
 * target strings and queues every spawn through UtilsWA_SpawnWave. The coop spawns are added only
 * when the coop player is human. AddSpecialEnemyBoosts walks the computer players of one team,
 * boosting structures, activating wall and tower techs, and scheduling age upgrades. The fields
 * set early in Main are read by SetupWaves, so they must be filled before it runs.
 */
using System;
using System.Collections.Generic;

public partial class RMScript : RandomMap {

    /// <summary>
    /// The parameter order differs from AddSpecialEnemyBoosts: bIsRepeat is passed as its
    /// upgradeTech argument, so the timed age upgrades are scheduled only on a repeat play.
    /// </summary>
    private void AddDPSHandlers(bool bIsRepeat, bool bIsElite, bool bIsLegendary, int nTeam) {
        AddSpecialEnemyBoosts(bIsElite, bIsLegendary, nTeam, bIsRepeat);
    }

    /// <summary>
    /// Applies difficulty boosts to each computer player on team nTeam. Every such player gets
    /// extra fortress health. Legendary adds damage and tower boosts, elite or legendary activate
    /// wall and tower techs, and upgradeTech schedules age upgrades.
    /// </summary>
    private void AddSpecialEnemyBoosts(bool bIsElite, bool bIsLegendary, int nTeam, bool upgradeTech) {
        // The loop starts at 1, so player 0 is never boosted, and cNumberPlayers itself is
        // excluded.
        for (int playerId = 1; playerId < cNumberPlayers; playerId++) {
            // Human players are skipped even when they are on nTeam, so coop humans on the enemy
            // team are never boosted.
            if (GetPlayerTeam(playerId) != nTeam || IsPlayerHuman(playerId) == true) {
                continue;
            }

            // This health boost is not gated by any difficulty flag, so it applies on every
            // difficulty.
            UtilsCT_ModifyUnitHealth(playerId, UtilsCH_GetFortress(playerId), 15000f, 0f); // Add 15,000 to fortress
            if (bIsLegendary == true) {
                 UtilsCT_ModifyUnitRangedDPS(playerId, UtilsCH_GetFortress(playerId), 0f, 0.50f, 0.50f, 0.50f); // 50% more Dmg for Legendary Only
            }
            if (bIsLegendary == true) { // Only do for Legendary.

                UtilsCT_ModifyUnitHealth(playerId, UtilsCH_GetGuardtower(playerId), 5000f, 0f); // Add 5,000 towers for Legendary Only
                UtilsCT_ModifyUnitRangedDPS(playerId, UtilsCH_GetGuardtower(playerId), 0f, 0.50f, 0.50f, 0.50f); // 50% more Dmg for Legendary Only
            }
            // The quest variable takes precedence over difficulty. When it is set, the fixed tech
            // list is used even on normal difficulty, and the per-age loop below is skipped even
            // on elite or legendary.
            if (VariableGet("SetWallsAndTowersToAgeS", false) == true) {
                SetWallsAndTowersToAgeS(playerId);
            } else if (bIsElite == true || bIsLegendary == true) {
                // The trigger name carries the player ID, so each boosted player gets its own
                // trigger, and the tech effects that follow are added to it.
                CreateTrigger("p" + playerId + "setWallsAndTowersToAge4", true, true);
                // Ages 1 through 4 inclusive, with a wall tech and a tower tech for each age, give
                // eight tech status effects per player.
                for (int age = 1; age <= 4; age++) {
                    TriggerEffect_SetTechStatus(playerId, UtilsCH_GetMiscTechByTypeAndAge(playerId, MiscTechType.TechWAL, age), m_TechStatusActive);
                    TriggerEffect_SetTechStatus(playerId, UtilsCH_GetMiscTechByTypeAndAge(playerId, MiscTechType.TechTOW, age), m_TechStatusActive);
                }
            }
            if (upgradeTech == true) {
                // These are the default upgrade times, passed as the third argument of
                // UtilsCH_UpgradeTech.
                float tech1Time = 480f;
                float tech2Time = 900f;
                float tech3Time = 1200f;
                float tech4Time = 1800f;

                // Legendary halves every time: 480 becomes 240, 900 becomes 450, 1200 becomes 600
                // and 1800 becomes 900.
                if (bIsLegendary) { // Only do for Legendary
                    tech1Time = 240f;
                    tech2Time = 450f;
                    tech3Time = 600f;
                    tech4Time = 900f;
                }

                // Each call schedules its own level with its own time, so the four upgrades are
                // set up independently rather than chained.
                UtilsCH_UpgradeTech(playerId, new TechLevelSet(1), tech1Time, true);  // Age 0 to 1
                UtilsCH_UpgradeTech(playerId, new TechLevelSet(2), tech2Time, true);  // Age 0 to 2
                UtilsCH_UpgradeTech(playerId, new TechLevelSet(3), tech3Time, true);  // Age 0 to 3
                UtilsCH_UpgradeTech(playerId, new TechLevelSet(4), tech4Time, true);  // Age 0 to 4
            }

        }
    }
    /// <summary>
    /// Creates a per-player trigger and activates a fixed set of tech IDs. Three of them are common
    /// to all civs, and the rest depend on whether the civ matches 5.
    /// </summary>
    private void SetWallsAndTowersToAgeS(int playerId) {
        CreateTrigger("p" + playerId + "setWallsAndTowersToAgeS", true, true);
        TriggerEffect_SetTechStatus(playerId, 53, m_TechStatusActive);
        TriggerEffect_SetTechStatus(playerId, 54, m_TechStatusActive);
        TriggerEffect_SetTechStatus(playerId, 268, m_TechStatusActive);
        // Civ 5 gets a different set of three techs than other civs. Tech 302 is activated in both
        // branches.
        if (UtilsCH_IsCivMatching(playerId, 5)) {
            TriggerEffect_SetTechStatus(playerId, 1502, m_TechStatusActive);
            TriggerEffect_SetTechStatus(playerId, 1503, m_TechStatusActive);
            TriggerEffect_SetTechStatus(playerId, 1504, m_TechStatusActive);
            TriggerEffect_SetTechStatus(playerId, 302, m_TechStatusActive);
        } else {
            TriggerEffect_SetTechStatus(playerId, 57, m_TechStatusActive);
            TriggerEffect_SetTechStatus(playerId, 58, m_TechStatusActive);
            TriggerEffect_SetTechStatus(playerId, 59, m_TechStatusActive);
            TriggerEffect_SetTechStatus(playerId, 302, m_TechStatusActive);
        }
    }

    /// <summary>
    /// When upgradeTech is true, schedules the upgrade to the given level with a time of 0. For age
    /// 1 and above it then adds an on-load trigger that activates the age techs from age 2 up to
    /// the given age.
    /// </summary>
    private void ForcePlayerAgeUp(int playerId, int age, bool upgradeTech) {
        if (upgradeTech) {
            UtilsCH_UpgradeTech(playerId, new TechLevelSet(age), 0f);
        }
        // The early return comes after the upgrade call, so age 0 or below can still upgrade techs
        // but creates no trigger.
        if (age < 1) {
            return;
        }
        // The name combines age and player, so a repeated call with the same age and player
        // produces the same trigger name.
        string strTriggerName = "UtilsCeleste_Force_Age_" + age + "_P" + playerId;
        CreateTrigger(strTriggerName, true, true, false, 4, false, false); // on load
        // The loop starts at 2, so age 1 creates the trigger but activates no age tech. Age 4
        // activates the age techs for 2, 3 and 4.
        for (int i=2; i<=age; i++) {
            // The condition does not depend on i, so the loop either stops on its first pass or
            // never stops early. Civ 2 never gets age techs activated here, and civ 5 gets none
            // only when age is 2.
            if (UtilsCH_IsCivMatching(playerId, 2) || (age == 2 && UtilsCH_IsCivMatching(playerId, 5))) {
                break;
            }
            TriggerEffect_SetTechStatus(playerId, UtilsCH_GetAgeTechID(playerId, i), m_TechStatusActive);
        }
    }

    /// <summary>
    /// Entry point. The order matters: the scenario is loaded before UtilsGT_Init, and the player
    /// fields are read before SetupWaves and AddDPSHandlers use them.
    /// </summary>
    public override void Main() {
        UtilsGT_PreInit();

        // The second argument is a progress value: 0.01 here and 1.0 when setup finishes or fails.
        RandomMap.SetStatusText("", 0.01f);

        _bIsLegendary = VariableGet("IsLEGENDARY", false);
        _bIsRepeat = VariableGet("IsREPEAT", false);
        _bIsElite = VariableGet("bIsELITE", false);
        // The built-in path is used only when the variable is absent. A variable that is
        // explicitly set to an empty string is caught by the check below, and setup stops there.
        string scenarioFile = VariableGet("scenarioFile", "Celeste/AshokasConquestOfIndia/ACOI_M91_Quest10.age4scn");

        if(String.IsNullOrEmpty(scenarioFile)) {
            SetStatusText("Failed to load. Invalid scenarioFile.", 1.0f);
            return;
        }

        GetTerrain("Greek Inland");
        InitializeFromScenario(scenarioFile);
        // Skipping beautify keeps the loaded scenario's terrain as authored.
        SetSkipBeautify(true);

        Class questTargets = new Class("questTargets");
        // Objects placed with the questTargets class are kept at least 30 apart from one another
        // by this constraint.
        new ClassDistanceConstraint("quest target constraint", questTargets, 30);
        PlaceExternalObjects(questTargets, 5);

        UtilsGT_Init();

        // -1 marks an unset variable. A missing MainPlayerID falls back to player 1, which the
        // victory trigger in SetupWaves then watches.
        _mainPlayerId = VariableGet("MainPlayerID", -1);
        if (_mainPlayerId == -1) {
            Info("No MainPlayerID specified, defaulting to 1");
            _mainPlayerId = 1;
        }
        _coopPlayerId = VariableGet("CoopPlayerID", -1);
		// Coop needs both a coop ID and a human in that slot. An ID that points at a computer
		// player leaves coop off, so the coop spawns and the coop victory condition are skipped.
		_isMapCoop = _coopPlayerId != -1 && IsPlayerHuman(_coopPlayerId);

        if (_isMapCoop) {
            Info("MAP SETTINGS: bIsREPEAT:[" + _bIsRepeat + "], bIsELITE:[" + _bIsElite + "], bIsLEGENDARY:[" + _bIsLegendary + "], region:[" + region + "], MainPlayerID:[" + _mainPlayerId + "], CoopPlayerID:[" + _coopPlayerId + "]");
        } else {
            Info("MAP SETTINGS: bIsREPEAT:[" + _bIsRepeat + "], bIsELITE:[" + _bIsElite + "], bIsLEGENDARY:[" + _bIsLegendary + "], region:[" + region + "], MainPlayerID:[" + _mainPlayerId + "]");
        }

        // SetupWaves reads _isMapCoop, _mainPlayerId and _coopPlayerId, so it must follow the
        // lines above.
        SetupWaves();

        // Team 1 is passed, so the boosts apply to the computer players on team 1, and upgradeTech
        // is on only when _bIsRepeat is set.
        AddDPSHandlers(_bIsRepeat, _bIsElite, _bIsLegendary, 1);

        SetStatusText("Done.", 1.0f);
    }

    /// <summary>
    /// Builds the victory triggers, the WAVECOUNT pacing triggers and all timed spawns. It depends
    /// on _isMapCoop, _mainPlayerId and _coopPlayerId being set by Main.
    /// </summary>
    public void SetupWaves() {
        string spawnLocationA = UtilsAH_ConvertAreaToTriggerString("Player1");
        string spawnLocationC = UtilsAH_ConvertAreaToTriggerString("Player3");
        string questAreaA = UtilsAH_ConvertAreaToTriggerString("Quest_Area_A");
        string questAreaB = UtilsAH_ConvertAreaToTriggerString("Quest_Area_B");
        string questAreaC = UtilsAH_ConvertAreaToTriggerString("Quest_Area_C");
        string questAreaD = UtilsAH_ConvertAreaToTriggerString("Quest_Area_D");
        string questAreaE = UtilsAH_ConvertAreaToTriggerString("Quest_Area_E");
        string questAreaF = UtilsAH_ConvertAreaToTriggerString("Quest_Area_F");
        UtilsAH_ConvertAreaToTriggerString("Quest_Area_G");
        UtilsAH_ConvertAreaToTriggerString("Quest_Area_H");

        // The BW list aims attackers at Quest_Area_A. The A and C lists aim at the Player1 and
        // Player3 areas, which the spawn comments mark as back attacks.
        List<string> enemyTargets_BW = new List<string>() {
            questAreaA
        };

        List<string> enemyTargets_A = new List<string>() {
            spawnLocationA // Player1 location (Solo)
        };

        List<string> enemyTargets_C = new List<string>() {
            spawnLocationC // Player3 location (Coop)
        };

        // The naval waves spawn from these four coast areas, while the land waves spawn from
        // Quest_Area_B.
        List<string> coastTargets = new List<string>() {
            questAreaC,
            questAreaD,
            questAreaE,
            questAreaF
        };

        List<string> spawnTargets = new List<string>() {
            questAreaB
        };

		List<string> indianUnits = new List<string>() { "In_Inf_Spearman", "In_Inf_GadaWarrior", "In_Inf_Monkey1", "In_Arc_Ranger", "In_Arc_Bowman", "In_Cav_Turanga", "In_Arc_BladeChariot", "In_Arc_ElephantArcher", "In_Arc_Monkey2", "In_Spc_Guru", "In_Sie_Ram", "In_Cav_WarElephant", "In_Cav_Juggernaut", "In_Shp_Vimana", "In_Shp_Fireship" };
		// Applies only to player 2 and only to the unit names listed.
		UtilsCT_ForcePlayerPopCosts(2, indianUnits); // Force pop costs for enemy units

        // ////////////
        // *** WIN CONDITIONS
        // ////////////

        // WIN
        SwitchToTrigger(UtilsAH_AddTrigger_ATTACK_COMPLETE(0.0f, true));
        // SwitchToTrigger makes the new trigger current, so this condition attaches to it. In
        // coop, both players' conditions go on the same trigger, so both counts must reach 0.
        TriggerCondition_PlayerUnitCount(_mainPlayerId, "LogicalTypeNeededForVictory", "==", 0);
        if (_isMapCoop) {
            TriggerCondition_PlayerUnitCount(_coopPlayerId, "LogicalTypeNeededForVictory", "==", 0);
        }

        // Wonder destroyed
        SwitchToTrigger(UtilsAH_AddTrigger_ATTACK_COMPLETE(0.0f, true));
        // A second, separate trigger fires when player 4 has no In_Bldg_Wonder left.
        TriggerCondition_PlayerUnitCount(4, "In_Bldg_Wonder", "==", 0);

        // wave change paces
        for (int index = 1; index <= 9; index++) {
            // Creates WAVE_1 through WAVE_9, each setting WAVECOUNT to its index at its own time.
            CreateTrigger("WAVE_" + index);
            // With StartDelay 0 and WaveInterval 120, wave 3 fires at 0 + 2 * 120 = 240 and wave 9
            // at 960.
            float delay = StartDelay + (index-1)*WaveInterval;
            TriggerCondition_Timer(delay);
            // WAVECOUNT stops advancing once ATTACK_COMPLETE is no longer 0.
            TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);
            TriggerEffect_QuestVarSet("WAVECOUNT", index);
        }

        // Each set gives the wave index, the unit mix, the group count (coop value first, solo
        // value second), the gap between groups, the coast spawn areas and the Quest_Area_A
        // target. Wave 8, for example, sends 7 groups in coop and 3 in solo.
        foreach (WaveDataSet wave in new List<WaveDataSet>() {
        new WaveDataSet(1, new List<UnitDataSet>() { new UnitDataSet("In_Shp_Vimana", 1) }, _isMapCoop ? 1 : 2, 10f, coastTargets, enemyTargets_BW),
        new WaveDataSet(2, new List<UnitDataSet>() { new UnitDataSet("In_Shp_Vimana", 1) }, _isMapCoop ? 1 : 3, 5f, coastTargets, enemyTargets_BW),
        new WaveDataSet(3, new List<UnitDataSet>() { new UnitDataSet("In_Shp_Vimana", 2), new UnitDataSet("In_Shp_Fireship", 1) }, _isMapCoop ? 2 : 2, 55f, coastTargets, enemyTargets_BW),
           new WaveDataSet(4, new List<UnitDataSet>() { new UnitDataSet("In_Shp_Vimana", 3) }, _isMapCoop ? 2 : 2, 20f, coastTargets, enemyTargets_BW),
        new WaveDataSet(5, new List<UnitDataSet>() { new UnitDataSet("In_Shp_Vimana", 3), new UnitDataSet("In_Shp_Fireship", 2) }, _isMapCoop ? 3 : 2, 40f, coastTargets, enemyTargets_BW),
        new WaveDataSet(6, new List<UnitDataSet>() { new UnitDataSet("In_Shp_Vimana", 3), new UnitDataSet("In_Shp_Fireship", 2) }, _isMapCoop ? 3 : 3, 40f, coastTargets, enemyTargets_BW),
        new WaveDataSet(7, new List<UnitDataSet>() { new UnitDataSet("In_Shp_Vimana", 4), new UnitDataSet("In_Shp_Fireship", 3) }, _isMapCoop ? 4 : 3, 40f, coastTargets, enemyTargets_BW),
        new WaveDataSet(8, new List<UnitDataSet>() { new UnitDataSet("In_Shp_Vimana", 7), new UnitDataSet("In_Shp_Fireship", 6) }, _isMapCoop ? 7 : 3, 30f, coastTargets, enemyTargets_BW),
        new WaveDataSet(9, new List<UnitDataSet>() { new UnitDataSet("In_Shp_Vimana", 8), new UnitDataSet("In_Shp_Fireship", 8) }, _isMapCoop ? 8 : 6, 30f, coastTargets, enemyTargets_BW),
    }) {
            // The start time uses the same formula as the WAVE_ triggers, so each naval wave
            // spawns when WAVECOUNT reaches its index. Wave 5, for example, spawns at 4 * 120 =
            // 480.
            UtilsWA_SpawnWave(startingDelay: StartDelay + (wave.WaveIndex - 1) * WaveInterval,
                                          stepDelay: 2,
                                          unitData: wave.UnitData,
                                          groupCount: wave.GroupCount,
                                          groupInterval: wave.GroupInterval,
                                          spawnLocList: wave.SpawnLocList,
                                          targetLocList: wave.TargetLocList);
        }

        // Solo Tech Deck
        UtilsWA_SpawnWave(80f, 2, "In_Inf_Spearman", 1, 2, 5f, spawnTargets, enemyTargets_A); // Solo Immediate Back Attack
        // These positional calls follow the named call's order, with a unit type and an integer in
        // place of unitData before the group count and group interval. The "Solo" deck runs
        // whether or not the map is coop.
        UtilsWA_SpawnWave(80f, 2, "In_Inf_Spearman", 2, 1, 0f, spawnTargets, enemyTargets_BW); // Solo Immediate
        // WaveInterval as the start time means this spawn begins at 120, together with WAVE_2.
        UtilsWA_SpawnWave(WaveInterval, 2, "In_Inf_GadaWarrior", 1, 2, 50f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(WaveInterval, 2, "In_Inf_GadaWarrior", 2, 2, 50f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(180f, 2, "In_Inf_Spearman", 3, 1, 0f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(180f, 2, "In_Inf_GadaWarrior", 2, 2, 30f, spawnTargets, enemyTargets_BW); // Solo
        // The start times here are absolute values, not derived from WaveInterval, so changing
        // WaveInterval moves the naval waves but not these spawns.
        UtilsWA_SpawnWave(242f, 2, "In_Inf_GadaWarrior", 3, 1, 0f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(240f, 2, "In_Cav_Turanga", 2, 2, 20f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(300f, 2, "In_Cav_Turanga", 2, 1, 0f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(302f, 2, "In_Inf_Spearman", 3, 2, 40f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(340f, 2, "In_Inf_GadaWarrior", 2, 3, 40f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(380f, 2, "In_Cav_WarElephant", 1, 1, 40f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(380f, 2, "In_Cav_WarElephant", 1, 1, 0f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(400f, 2, "In_Cav_WarElephant", 1, 1, 40f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(400f, 2, "In_Cav_WarElephant", 1, 1, 40f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(405f, 2, "In_Cav_Turanga", 2, 1, 0f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(405f, 2, "In_Cav_Turanga", 2, 1, 0f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(500f, 2, "In_Cav_Turanga", 2, 2, 40f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(500f, 2, "In_Arc_BladeChariot", 1, 2, 40f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(540f, 2, "In_Cav_WarElephant", 2, 1, 0f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(560f, 2, "In_Cav_Juggernaut", 1, 1, 0f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(660f, 2, "In_Inf_Spearman", 6, 2, 5f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(660f, 2, "In_Inf_GadaWarrior", 6, 2, 5f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(665f, 2, "In_Sie_Ram", 2, 2, 10f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(670f, 2, "In_Cav_WarElephant", 2, 1, 0f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(670f, 2, "In_Cav_Juggernaut", 1, 1, 0f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(720f, 2, "In_Cav_WarElephant", 3, 1, 0f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(721f, 2, "In_Arc_ElephantArcher", 3, 1, 0f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(722f, 2, "In_Arc_BladeChariot", 2, 1, 0f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(723f, 2, "In_Cav_Juggernaut", 1, 1, 0f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(839f, 2, "In_Sie_Ram", 3, 1, 0f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(840f, 2, "In_Inf_GadaWarrior", 12, 1, 0f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(840f, 2, "In_Spc_Guru", 5, 1, 0f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(845f, 2, "In_Cav_Juggernaut", 3, 1, 0f, spawnTargets, enemyTargets_BW); // Solo
        // This is the only ship spawn in the deck, so it uses the coast areas and not
        // Quest_Area_B.
        UtilsWA_SpawnWave(850f, 2, "In_Shp_Vimana", 2, 1, 0f, coastTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(900f, 2, "In_Cav_Turanga", 12, 1, 0f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(902f, 2, "In_Arc_BladeChariot", 12, 1, 0f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(903f, 2, "In_Cav_WarElephant", 6, 1, 0f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(960f, 2, "In_Cav_WarElephant", 5, 1, 0f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(961f, 2, "In_Arc_ElephantArcher", 6, 1, 0f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(962f, 2, "In_Cav_Juggernaut", 4, 1, 0f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(1020f, 2, "In_Cav_WarElephant", 6, 1, 0f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(1021f, 2, "In_Cav_WarElephant", 8, 1, 0f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(1022f, 2, "In_Cav_Turanga", 8, 1, 0f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(1023f, 2, "In_Cav_Turanga", 8, 1, 0f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(1080f, 2, "In_Inf_Spearman", 16, 1, 0f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(1080f, 2, "In_Inf_GadaWarrior", 16, 1, 0f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(1085f, 2, "In_Sie_Ram", 6, 1, 0f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(1090f, 2, "In_Cav_WarElephant", 8, 1, 0f, spawnTargets, enemyTargets_A); // Solo
        UtilsWA_SpawnWave(1090f, 2, "In_Cav_Juggernaut", 8, 1, 0f, spawnTargets, enemyTargets_BW); // Solo
        // The last land spawns in the deck, at 1200 and 1202, come after WAVE_9 at 960.
        UtilsWA_SpawnWave(1200f, 2, "In_Inf_Monkey1", 30, 1, 0f, spawnTargets, enemyTargets_BW); // Solo
        UtilsWA_SpawnWave(1202f, 2, "In_Arc_Monkey2", 30, 1, 0f, spawnTargets, enemyTargets_BW); // Solo

        // Coop Tech Deck
        if (_isMapCoop) {
            UtilsWA_SpawnWave(80f, 2, "In_Inf_Spearman", 1, 2, 5f, spawnTargets, enemyTargets_C); // Coop Immediate Back Attack
            UtilsWA_SpawnWave(WaveInterval, 2, "In_Inf_GadaWarrior", 1, 2, 50f, spawnTargets, enemyTargets_C); // Coop
            UtilsWA_SpawnWave(242f, 2, "In_Inf_GadaWarrior", 3, 1, 0f, spawnTargets, enemyTargets_C); // Coop
            UtilsWA_SpawnWave(300f, 2, "In_Cav_Turanga", 2, 1, 0f, spawnTargets, enemyTargets_C); // Coop
            UtilsWA_SpawnWave(302f, 2, "In_Inf_Spearman", 3, 2, 40f, spawnTargets, enemyTargets_C); // Coop
            UtilsWA_SpawnWave(340f, 2, "In_Inf_GadaWarrior", 2, 3, 40f, spawnTargets, enemyTargets_C); // Coop
            UtilsWA_SpawnWave(380f, 2, "In_Cav_WarElephant", 1, 1, 40f, spawnTargets, enemyTargets_C); // Coop
            UtilsWA_SpawnWave(400f, 2, "In_Cav_WarElephant", 1, 1, 40f, spawnTargets, enemyTargets_C); // Coop
            UtilsWA_SpawnWave(405f, 2, "In_Cav_Turanga", 2, 1, 0f, spawnTargets, enemyTargets_C); // Coop
            UtilsWA_SpawnWave(540f, 2, "In_Cav_WarElephant", 2, 1, 0f, spawnTargets, enemyTargets_C); // Coop
            UtilsWA_SpawnWave(560f, 2, "In_Cav_Juggernaut", 1, 1, 0f, spawnTargets, enemyTargets_C); // Coop
            // The matching solo spawn at 660 uses 2 groups 5 apart, while this coop one sends a
            // single group.
            UtilsWA_SpawnWave(660f, 2, "In_Inf_Spearman", 6, 1, 0f, spawnTargets, enemyTargets_C); // Coop
            UtilsWA_SpawnWave(660f, 2, "In_Inf_GadaWarrior", 6, 1, 0f, spawnTargets, enemyTargets_C); // Coop
            UtilsWA_SpawnWave(670f, 2, "In_Cav_WarElephant", 2, 1, 0f, spawnTargets, enemyTargets_C); // Coop
            // The coop ship spawn sends 2 groups 40 apart from the coast areas, while the solo
            // spawn at 850 sends 1 group.
            UtilsWA_SpawnWave(850f, 2, "In_Shp_Vimana", 2, 2, 40f, coastTargets, enemyTargets_C); // Coop
            UtilsWA_SpawnWave(900f, 2, "In_Cav_Turanga", 15, 1, 0f, spawnTargets, enemyTargets_C); // Coop
            UtilsWA_SpawnWave(902f, 2, "In_Arc_BladeChariot", 15, 1, 0f, spawnTargets, enemyTargets_C); // Coop
            UtilsWA_SpawnWave(903f, 2, "In_Cav_WarElephant", 8, 1, 0f, spawnTargets, enemyTargets_C); // Coop
            UtilsWA_SpawnWave(1020f, 2, "In_Cav_WarElephant", 6, 1, 0f, spawnTargets, enemyTargets_C); // Coop
            UtilsWA_SpawnWave(1022f, 2, "In_Cav_Turanga", 8, 1, 0f, spawnTargets, enemyTargets_C); // Coop
            UtilsWA_SpawnWave(1080f, 2, "In_Inf_Spearman", 16, 1, 0f, spawnTargets, enemyTargets_C); // Coop
            UtilsWA_SpawnWave(1080f, 2, "In_Inf_GadaWarrior", 16, 1, 0f, spawnTargets, enemyTargets_C); // Coop
            UtilsWA_SpawnWave(1090f, 2, "In_Cav_WarElephant", 8, 1, 0f, spawnTargets, enemyTargets_C); // Coop
        }
    }

#region constants

    /// <summary>
    /// Both dictionaries start empty here.
    /// </summary>
    public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();
    public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();

#endregion constants


    // ////////////
    // *** PRIVATE VARIABLES AND METHODS
    // ////////////

    private Class playerGroupingClass = new Class("player Grouping");
    private string m_PopupTextResourceBonus = "{61954}";

    /// <summary>
    /// The flags and player IDs below are filled by Main from quest variables before SetupWaves and
    /// AddDPSHandlers read them.
    /// </summary>
    private bool _bIsLegendary;
    private bool _bIsRepeat;
    private bool _bIsElite;
    private bool _isMapCoop;
    private int _mainPlayerId;
    private int _coopPlayerId;

    /// <summary>
    /// Wave N starts at StartDelay + (N-1)*WaveInterval, so the first wave starts at once.
    /// </summary>
    private float StartDelay = 0f;
    /// <summary>
    /// With 120 between waves, the nine naval waves start at 0, 120 and so on up to 960.
    /// </summary>
    private float WaveInterval = 120f;

    private int m_CurrentCTTriggerIndex = 1001;
    private int m_CurrentCHTriggerIndex = 1001;
    /// <summary>
    /// Status 2 marks a tech as active and 1 as obtainable.
    /// </summary>
    private int m_TechStatusActive = 2;
    /// <summary>
    /// Defined alongside the active status but not used in the code shown here.
    /// </summary>
    private int m_TechStatusObtainable = 1;
    /// <summary>
    /// This array has eight entries, and each age table below has eight rows of three tech IDs.
    /// </summary>
    private int[] m_TechData_Start = new int[] { 74, 113, 780, 833, 1916, 1420, 1576, 2364 };
    private int[,] m_TechData_Age = new int[,] {
        { 0, 1, 2 },
        { 110, 111, 112 },
        { 773, 774, 775 },
        { 830, 831, 832 },
        { 1917, 1918, 1919 },
        { 1483, 1418, 1419 },
        { 1573, 1574, 1575 },
        { 2365, 2366, 2367 }
    };
    private int[,] m_TechData_ChampionAge = new int[,] {
        { 0, 1498, 1179 },
        { 110, 111, 112 },
        { 1777, 1499, 1181 },
        { 1757, 1500, 1180 },
        { 1917, 1992, 1993 },
        { 1483, 1501, 1505 },
        { 1744, 1646, 1648 },
        { 2365, 2467, 2468 }
    };
    /// <summary>
    /// Entries of -1 fill the slots of this table that hold no tech ID.
    /// </summary>
    private int[,] m_TechData_DummyAge = new int[,] {
        { -1, -1, -1 },
        { 442, 443, 444 },
        { -1, -1, -1 },
        { -1, -1, -1 },
        { -1, -1, -1 },
        { 1484, -1, -1 },
        { -1, -1, -1 },
        { -1, -1, -1 }
    };

    // ////////////
    // *** GOLDEN_TOWER GLOBAL VARIABLES
    // ////////////

    private int _gtCurrentTrackingIndex = 1001;
    /// <summary>
    /// The four nugget arrays below each have five entries, so they share one index range.
    /// </summary>
    private readonly int _gtLevelsPerTier = 5;
    private readonly int _gtMaxPlayerLevel = 40;
    private readonly float[] _gtNuggetHp = new float[] { 150f, 180f, 225f, 450f, 700f };
    private readonly float[] _gtNuggetMeleeDps = new float[] { .18f, .18f, .27f, .55f, .7f };
    private readonly float[] _gtNuggetRangedDps = new float[] { .15f, .15f, .27f, .55f, .7f };
    private readonly string _gtPlayerTier = "GT_PlayerTier";
    /// <summary>
    /// The starting level of 20 lies within the maximum of 40 set above.
    /// </summary>
    private readonly int _gtStartingPlayerLevel = 20;
    // ----------------------------------------

    // ////////////
    // *** BAYWATCH GLOBAL VARIABLES
    // ////////////

    private int m_CurrentCampIndex = 1001;
    private int m_CurrentGroupIndex = 1001;
    private int m_CurrentForceCompleteIndex = 1;
    private int m_CurrentObjectIndex = 1;
    private int m_CurrentAreaIndex = 1;

    /// <summary>
    /// Caps the population at 180.
    /// </summary>
    private int m_MaxPopAllowed = 180;

    // ////////////
    // *** END OF BAYWATCH GLOBAL VARIABLES
    // ////////////

}
