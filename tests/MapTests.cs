using Xunit;

// Each test runs the map as the start does: Program.Load hands the match to RMScript, then Main().
public class MapTests {

    private static RMScript Run(params string[] args) {
        RMScript map = Program.Load(args);
        map.Main();
        return map;
    }

    private static List<string> Effects(RMScript map, string triggerPrefix) =>
        map.Triggers.Where(t => t.Name.StartsWith(triggerPrefix)).SelectMany(t => t.Effects).ToList();

    // Issue 2: the quest map loads.
    [Fact]
    public void Main_LoadsTheQuestAndReportsItsSettings() {
        RMScript map = Run();
        Assert.Equal(("Done.", 1.0f), map.StatusTexts.Last());
        Assert.Contains("No MainPlayerID specified, defaulting to 1", map.InfoLines);
        Assert.Contains("MAP SETTINGS: bIsREPEAT:[False], bIsELITE:[False], bIsLEGENDARY:[False], region:[Default], MainPlayerID:[1]", map.InfoLines);

        map = Run("MainPlayerID=3", "IsREPEAT=true");
        Assert.DoesNotContain("No MainPlayerID specified, defaulting to 1", map.InfoLines);
        Assert.Contains(map.InfoLines, l => l.StartsWith("MAP SETTINGS: bIsREPEAT:[True]") && l.EndsWith("MainPlayerID:[3]"));
    }

    [Fact]
    public void Main_EmptyScenarioFileStopsBeforeAnyTrigger() {
        RMScript map = Run("scenarioFile=");
        Assert.Equal(("Failed to load. Invalid scenarioFile.", 1.0f), map.StatusTexts.Last());
        Assert.Empty(map.Triggers);
    }

    [Theory]
    [InlineData("10", 4, "150", "0.18", "0.15")]
    [InlineData("27", 5, "180", "0.18", "0.15")]
    [InlineData("99", 8, "700", "0.7", "0.7")]
    public void PlayerLevel_SetsTierAndNuggetGuardianBoosts(string level, int tier, string hp, string melee, string ranged) {
        RMScript map = Run("PlayerLevel=" + level);
        Assert.Equal(new[] { "QuestVarSet(GT_PlayerTier, " + tier + ")" }, Effects(map, "UtilsGT_Tier_"));
        List<string> guardian = Effects(map, "UtilsCT_").Where(e => e.Contains("NuggetGuardian")).ToList();
        Assert.Equal(new[] {
            "ModifyHitpoints(0, NuggetGuardian, " + hp + ", 0)",
            $"ModifyDamage(0, NuggetGuardian, Melee, 0, {melee}, {melee}, {melee})",
            $"ModifyDamage(0, NuggetGuardian, Ranged, 0, {ranged}, {ranged}, {ranged})" }, guardian);
    }
}
