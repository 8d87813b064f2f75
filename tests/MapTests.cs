/*
 * Drives RMScript end to end through Program.Load and Main(), then checks the recorded status
 * texts, info lines and triggers as strings. Expected text follows the host's Call format,
 * name(arg, arg) with invariant numbers, and locations come from Load's placeholder areas, so
 * Player3 is 300,50 and Quest_Area_C to F run from 100,300 to 250,300. Arguments like
 * P<n>=team,human|ai,civ replace entries of the default line-up, in which players 2 and 4 are
 * team-1 AIs of civ 8.
 */
using Xunit;

// Each test runs the map as the start does: Program.Load hands the match to RMScript, then Main().
public class MapTests {

    /// <summary>
    /// SetStatusText writes to the most recently constructed map on this thread, so each Run must
    /// finish Load and Main before the next map is built.
    /// </summary>
    private static RMScript Run(params string[] args) {
        RMScript map = Program.Load(args);
        map.Main();
        return map;
    }

    /// <summary>
    /// Gathers the effects of every trigger whose name starts with the prefix, in creation order;
    /// UtilsCT_ triggers come from several callers, so tests filter the result further.
    /// </summary>
    private static List<string> Effects(RMScript map, string triggerPrefix) =>
        map.Triggers.Where(t => t.Name.StartsWith(triggerPrefix)).SelectMany(t => t.Effects).ToList();

    // The quest map loads.
    [Fact]
    public void Main_LoadsTheQuestAndReportsItsSettings() {
        RMScript map = Run();
        Assert.Equal(("Done.", 1.0f), map.StatusTexts.Last());
        Assert.Contains("No MainPlayerID specified, defaulting to 1", map.InfoLines);
        Assert.Contains("MAP SETTINGS: bIsREPEAT:[False], bIsELITE:[False], bIsLEGENDARY:[False], region:[Default], MainPlayerID:[1]", map.InfoLines);

        // Giving MainPlayerID drops the default notice, and the settings line then shows 3 and the
        // repeat flag.
        map = Run("MainPlayerID=3", "IsREPEAT=true");
        Assert.DoesNotContain("No MainPlayerID specified, defaulting to 1", map.InfoLines);
        Assert.Contains(map.InfoLines, l => l.StartsWith("MAP SETTINGS: bIsREPEAT:[True]") && l.EndsWith("MainPlayerID:[3]"));
    }

    [Fact]
    public void Main_EmptyScenarioFileStopsBeforeAnyTrigger() {
        // Load splits on the first '=' only, so scenarioFile= gives an empty value rather than a
        // missing one, and Main must stop with a failure status before creating any trigger.
        RMScript map = Run("scenarioFile=");
        Assert.Equal(("Failed to load. Invalid scenarioFile.", 1.0f), map.StatusTexts.Last());
        Assert.Empty(map.Triggers);
    }

    /// <summary>
    /// UtilsGT_PreInit clamps the level to the starting and maximum level before dividing by levels
    /// per tier, so 10 and 99 land on the lowest and highest tiers, 4 and 8, and UtilsGT_Init's
    /// offset maps tier 4 to the first nugget entry.
    /// </summary>
    [Theory]
    [InlineData("10", 4, "150", "0.18", "0.15")]
    [InlineData("27", 5, "180", "0.18", "0.15")]
    [InlineData("99", 8, "700", "0.7", "0.7")]
    public void PlayerLevel_SetsTierAndNuggetGuardianBoosts(string level, int tier, string hp, string melee, string ranged) {
        RMScript map = Run("PlayerLevel=" + level);
        Assert.Equal(new[] { "QuestVarSet(GT_PlayerTier, " + tier + ")" }, Effects(map, "UtilsGT_Tier_"));
        // Float arguments are formatted invariantly, so whole values such as 150 print without a
        // decimal point and a zero percent prints as 0.
        List<string> guardian = Effects(map, "UtilsCT_").Where(e => e.Contains("NuggetGuardian")).ToList();
        Assert.Equal(new[] {
            "ModifyHitpoints(0, NuggetGuardian, " + hp + ", 0)",
            $"ModifyDamage(0, NuggetGuardian, Melee, 0, {melee}, {melee}, {melee})",
            $"ModifyDamage(0, NuggetGuardian, Ranged, 0, {ranged}, {ranged}, {ranged})" }, guardian);
    }

    // Waves and win conditions. Player3 stands at 300,50; Quest_Area_A at 0,300.
    [Fact]
    public void SetupWaves_SoloAgainstCoop() {
        // Both runs count as solo: CoopPlayerID=3 alone is not enough, because player 3 of the
        // default line-up is an AI.
        foreach (RMScript solo in new[] { Run(), Run("CoopPlayerID=3") }) {
            // The _1 and _2 suffixes follow creation order from
            // UtilsAH_AddTrigger_ATTACK_COMPLETE's counter.
            Trigger win = solo.Triggers.Single(t => t.Name == "UtilsAH_ATTACK_COMPLETE_1");
            Assert.Equal(new[] { "PlayerUnitCount(1, LogicalTypeNeededForVictory, ==, 0)" }, win.Conditions);
            // No delay was given, so After adds nothing and the effect has no after(...) part.
            Assert.Equal(new[] { "QuestVarSet(ATTACK_COMPLETE, 1)" }, win.Effects);
            Assert.Equal(new[] { "PlayerUnitCount(4, In_Bldg_Wonder, ==, 0)" }, solo.Triggers.Single(t => t.Name == "UtilsAH_ATTACK_COMPLETE_2").Conditions);
            // Wave 8 fires at 840 s only while ATTACK_COMPLETE is still 0, so it does not fire
            // once a win trigger has set it to 1.
            Assert.Equal(new[] { "Timer(840)", "QuestVarCheck(ATTACK_COMPLETE, ==, 0)" }, solo.Triggers.Single(t => t.Name == "WAVE_8").Conditions);
            // Solo gets two single-Vimana groups, at 0 s and 10 s; coop gets only one, as checked
            // below.
            Assert.Equal(2, solo.Triggers.Count(t => t.Effects.Any(e => e.StartsWith("CreateUnits(2, In_Shp_Vimana, 1,")) && t.Conditions[0] is "Timer(0)" or "Timer(10)"));
            // Solo sends no delayed attack-move to player 3's area at 300,50.
            Assert.DoesNotContain(solo.Triggers.SelectMany(t => t.Effects), e => e.Contains("300,50) after"));
        }
        Assert.Contains("SetPopCost(2, In_Shp_Fireship, 0)", Run().Triggers.SelectMany(t => t.Effects));

        // Coop needs player 3 to be human as well as named by CoopPlayerID.
        RMScript coop = Run("CoopPlayerID=3", "P3=0,human,1");
        Assert.Equal(2, coop.Triggers.Single(t => t.Name == "UtilsAH_ATTACK_COMPLETE_1").Conditions.Count);
        Assert.Equal(1, coop.Triggers.Count(t => t.Effects.Any(e => e.StartsWith("CreateUnits(2, In_Shp_Vimana, 1,")) && t.Conditions[0] is "Timer(0)" or "Timer(10)"));
        Assert.Contains(coop.Triggers.SelectMany(t => t.Effects), e => e.Contains("300,50) after(2)"));
    }

    [Fact]
    public void SpawnWave_GroupsFollowTheIntervalAndRotateTheLists() {
        // Naval wave 9 (solo): 6 groups from 960 s, 30 s apart, over the 4 coast areas C, D, E, F.
        List<Trigger> groups = Run().Triggers.Where(t => t.Effects.Any(e => e.StartsWith("CreateUnits(2, In_Shp_Fireship, 8,"))).ToList();
        // Timers follow startingDelay + g*groupInterval, so the fifth group fires at 960 + 4*30 =
        // 1080.
        Assert.Equal(new[] { "Timer(960)", "Timer(990)", "Timer(1020)", "Timer(1050)", "Timer(1080)", "Timer(1110)" }, groups.Select(t => t.Conditions.Single()));
        // Splitting on ', ' leaves the location at index 3, since area strings join X and Z with a
        // bare comma; group g uses coast area g % 4, so groups 4 and 5 reuse C (100,300) and D
        // (150,300).
        Assert.Equal(new[] { "100,300", "150,300", "200,300", "250,300", "100,300", "150,300" }, groups.Select(t => t.Effects[0].Split(", ")[3]));
        // The target, 0,300, is Quest_Area_A, reached two seconds after the group spawns.
        Assert.All(groups, t => Assert.Equal(new[] {
            $"CreateUnits(2, In_Shp_Vimana, 8, {t.Effects[0].Split(", ")[3]}, {t.Name})",
            $"CreateUnits(2, In_Shp_Fireship, 8, {t.Effects[0].Split(", ")[3]}, {t.Name})",
            $"AttackMoveGroup({t.Name}, 0,300) after(2)" }, t.Effects));
    }

    [Fact]
    public void MissingArea_IsReportedAndGivesAnEmptyLocation() {
        // The area is removed after Load and before Main, so Main finds it missing.
        RMScript map = Program.Load(new string[0]);
        map.ScenarioAreas.Remove("Quest_Area_B");
        map.Main();
        Assert.Contains(map.InfoLines, l => l.Contains("Quest_Area_B"));
        // UtilsAH_ConvertAreaToTriggerString reports the area and returns an empty string, so the
        // ram group is still created with an empty location and the run finishes.
        Assert.Contains(map.Triggers.SelectMany(t => t.Effects), e => e.StartsWith("CreateUnits(2, In_Sie_Ram, 3, , "));
        Assert.Equal(("Done.", 1.0f), map.StatusTexts.Last());
    }

    // Enemy difficulty boosts, for the AI players of team 1 only.
    [Fact]
    public void Boosts_ReachOnlyTheAIsOfTeamOne() {
        // Players 2 and 4 of the default line-up are civ 8, whose prefix In gives
        // In_Bldg_Fortress.
        List<string> boosts = Effects(Run(), "UtilsCT_").Where(e => e.Contains("_Bldg_")).ToList();
        Assert.Equal(new[] { "ModifyHitpoints(2, In_Bldg_Fortress, 15000, 0)", "ModifyHitpoints(4, In_Bldg_Fortress, 15000, 0)" }, boosts);

        // P4 becomes human and P3 an AI on team 0, so only player 2 is still boosted.
        boosts = Effects(Run("P4=1,human,8", "P3=0,ai,5"), "UtilsCT_").Where(e => e.Contains("_Bldg_")).ToList();
        Assert.Equal(new[] { "ModifyHitpoints(2, In_Bldg_Fortress, 15000, 0)" }, boosts);
    }

    [Theory]
    [InlineData("bIsELITE=false", new[] { "Timer(480)", "Timer(900)", "Timer(1200)", "Timer(1800)" }, false)]
    [InlineData("bIsELITE=true", new[] { "Timer(480)", "Timer(900)", "Timer(1200)", "Timer(1800)" }, true)]
    [InlineData("IsLEGENDARY=true", new[] { "Timer(240)", "Timer(450)", "Timer(600)", "Timer(900)" }, true)]
    public void Boosts_FollowTheDifficulty(string difficulty, string[] upgradeTimes, bool age4Defences) {
        // Making P4 civ 5 switches player 4 to the civ-5 tower techs and the Ba unit prefix.
        RMScript map = Run("IsREPEAT=true", difficulty, "P4=1,ai,5");
        // Both AIs get UtilsCH_UpgradeTech triggers, so the player in the first effect picks out
        // player 2's.
        List<Trigger> upgrades = map.Triggers.Where(t => t.Name.StartsWith("UtilsCH_UpgradeTech_") && t.Effects[0].StartsWith("SetTechStatus(2,")).ToList();
        Assert.Equal(upgradeTimes, upgrades.Select(t => t.Conditions.Single()));
        // The last upgrade reaches age 4, and the loop sets the wall then the tower tech for each
        // age, so 302 appears twice.
        Assert.Equal(new[] { 53, 57, 54, 58, 268, 59, 302, 302 }.Select(id => $"SetTechStatus(2, {id}, 2)"), upgrades.Last().Effects);
        Assert.Equal(age4Defences, map.Triggers.Any(t => t.Name == "p2setWallsAndTowersToAge4"));
        if (age4Defences) {
            // Player 4 is civ 5, so its tower techs become 1502, 1503 and 1504, while its wall
            // techs keep the shared row.
            Assert.Equal(new[] { 53, 1502, 54, 1503, 268, 1504, 302, 302 }.Select(id => $"SetTechStatus(4, {id}, 2)"), map.Triggers.Single(t => t.Name == "p4setWallsAndTowersToAge4").Effects);
        }
        bool legendary = difficulty == "IsLEGENDARY=true";
        // Only legendary adds guard tower hitpoints for player 2 and ranged damage to player 4's
        // Ba fortress.
        Assert.Equal(legendary, Effects(map, "UtilsCT_").Contains("ModifyHitpoints(2, In_Bldg_GuardTower, 5000, 0)"));
        Assert.Equal(legendary, Effects(map, "UtilsCT_").Contains("ModifyDamage(4, Ba_Bldg_Fortress, Ranged, 0, 0.5, 0.5, 0.5)"));
    }

    [Fact]
    public void WallsAndTowersToAgeS_WinsOverDifficultyAndHasCivFiveTowers() {
        // SetWallsAndTowersToAgeS together with elite gives AgeS triggers and no Age4 ones.
        RMScript map = Run("SetWallsAndTowersToAgeS=true", "bIsELITE=true", "P4=1,ai,5");
        Assert.DoesNotContain(map.Triggers, t => t.Name.EndsWith("setWallsAndTowersToAge4"));
        // Here all walls come before all towers and 302 appears once, unlike the interleaved Age4
        // list.
        Assert.Equal(new[] { 53, 54, 268, 57, 58, 59, 302 }.Select(id => $"SetTechStatus(2, {id}, 2)"), map.Triggers.Single(t => t.Name == "p2setWallsAndTowersToAgeS").Effects);
        Assert.Equal(new[] { 53, 54, 268, 1502, 1503, 1504, 302 }.Select(id => $"SetTechStatus(4, {id}, 2)"), map.Triggers.Single(t => t.Name == "p4setWallsAndTowersToAgeS").Effects);
        // Without any difficulty or P4 override, the AgeS trigger for player 2 still appears.
        Assert.Contains(Run("SetWallsAndTowersToAgeS=true").Triggers, t => t.Name == "p2setWallsAndTowersToAgeS");
    }
}
