// STAND-IN: a plain stand-in for the game engine's map-script host, not the engine. It holds the
// match that the start hands it (map variables, players, the scenario's named areas) and records
// what the script asks of it (status texts, info lines, host calls, triggers with their conditions
// and effects), so that a run can print it. Nothing here plays the match.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

public enum TerrainPickerRegionType { Default }

public class TerrainData { }

public class AnimalCollective { }

public class Class {
    public Class(string name) { Name = name; }
    public string Name { get; }
}

public class ClassDistanceConstraint {
    public ClassDistanceConstraint(string name, Class cls, float distance) { }
}

public class MatchPlayer {
    public MatchPlayer(int team, bool isHuman, int civ) { Team = team; IsHuman = isHuman; Civ = civ; }
    public int Team { get; }
    public bool IsHuman { get; }
    public int Civ { get; }
}

public class Trigger {
    public Trigger(string name, bool active, bool runImmediately) { Name = name; Active = active; RunImmediately = runImmediately; }
    public string Name { get; }
    public bool Active { get; }
    public bool RunImmediately { get; }
    public List<string> Conditions { get; } = new List<string>();
    public List<string> Effects { get; } = new List<string>();
}

public abstract class RandomMap {
    [ThreadStatic] private static RandomMap s_current;

    protected RandomMap() { s_current = this; }

    public abstract void Main();

    // The match, as the host hands it in. Player 0 is Gaia.
    public Dictionary<string, string> MapVariables { get; } = new Dictionary<string, string>();
    public List<MatchPlayer> Players { get; } = new List<MatchPlayer>();
    public Dictionary<string, (float X, float Z)> ScenarioAreas { get; } = new Dictionary<string, (float X, float Z)>();
    public TerrainPickerRegionType region;

    // What the script asked for.
    public List<(string Text, float Progress)> StatusTexts { get; } = new List<(string Text, float Progress)>();
    public List<string> InfoLines { get; } = new List<string>();
    public List<string> HostCalls { get; } = new List<string>();
    public List<Trigger> Triggers { get; } = new List<Trigger>();
    private Trigger _currentTrigger;

    public int cNumberPlayers => Players.Count;
    public int GetPlayerTeam(int player) => Players[player].Team;
    public bool IsPlayerHuman(int player) => Players[player].IsHuman;
    public int GetPlayerCiv(int player) => Players[player].Civ;

    public bool VariableGet(string name, bool defaultValue) => MapVariables.TryGetValue(name, out string value) ? bool.Parse(value) : defaultValue;
    public int VariableGet(string name, int defaultValue) => MapVariables.TryGetValue(name, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
    public string VariableGet(string name, string defaultValue) => MapVariables.TryGetValue(name, out string value) ? value : defaultValue;

    public static void SetStatusText(string text, float progress) => s_current.StatusTexts.Add((text, progress));
    public void Info(string text) => InfoLines.Add(text);

    public TerrainData GetTerrain(string name) { HostCalls.Add(Call("GetTerrain", name)); return new TerrainData(); }
    public void InitializeFromScenario(string scenarioFile) => HostCalls.Add(Call("InitializeFromScenario", scenarioFile));
    public void SetSkipBeautify(bool skip) => HostCalls.Add(Call("SetSkipBeautify", skip));
    public void PlaceExternalObjects(Class cls, int count) => HostCalls.Add(Call("PlaceExternalObjects", cls.Name, count));

    public void CreateTrigger(string name) => CreateTrigger(name, true, false);
    public void CreateTrigger(string name, bool active, bool runImmediately) {
        _currentTrigger = new Trigger(name, active, runImmediately);
        Triggers.Add(_currentTrigger);
    }
    public void CreateTrigger(string name, bool active, bool runImmediately, bool loop, int priority, bool option1, bool option2) => CreateTrigger(name, active, runImmediately);
    public void SwitchToTrigger(string name) => _currentTrigger = Triggers.First(t => t.Name == name);

    public void TriggerCondition_Timer(float seconds) => _currentTrigger.Conditions.Add(Call("Timer", seconds));
    public void TriggerCondition_QuestVarCheck(string questVar, string op, int value) => _currentTrigger.Conditions.Add(Call("QuestVarCheck", questVar, op, value));
    public void TriggerCondition_PlayerUnitCount(int player, string unitType, string op, int count) => _currentTrigger.Conditions.Add(Call("PlayerUnitCount", player, unitType, op, count));

    public void TriggerEffect_QuestVarSet(string questVar, int value, float delay = 0f) => _currentTrigger.Effects.Add(Call("QuestVarSet", questVar, value) + After(delay));
    public void TriggerEffect_SetTechStatus(int player, int techId, int status) => _currentTrigger.Effects.Add(Call("SetTechStatus", player, techId, status));
    public void TriggerEffect_CreateUnits(int player, string unitType, int count, string location, string group) => _currentTrigger.Effects.Add(Call("CreateUnits", player, unitType, count, location, group));
    public void TriggerEffect_AttackMoveGroup(string group, string location, float delay) => _currentTrigger.Effects.Add(Call("AttackMoveGroup", group, location) + After(delay));
    public void TriggerEffect_ModifyHitpoints(int player, string unitType, float flat, float percent) => _currentTrigger.Effects.Add(Call("ModifyHitpoints", player, unitType, flat, percent));
    public void TriggerEffect_ModifyDamage(int player, string unitType, string attack, float flat, float hackPercent, float piercePercent, float crushPercent) => _currentTrigger.Effects.Add(Call("ModifyDamage", player, unitType, attack, flat, hackPercent, piercePercent, crushPercent));
    public void TriggerEffect_SetPopCost(int player, string unitType, int popCost) => _currentTrigger.Effects.Add(Call("SetPopCost", player, unitType, popCost));

    private static string Call(string name, params object[] args) => name + "(" + string.Join(", ", args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture))) + ")";
    private static string After(float delay) => delay > 0f ? Call(" after", delay) : "";
}
