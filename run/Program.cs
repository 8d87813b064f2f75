// The start: does the map host's part. It hands the match to RMScript (map variables as Name=Value,
// players as P<n>=<team>,<human|ai>,<civ>), registers the scenario's named areas, calls Main()
// and prints what the map asked of the host.
using System;
using System.Globalization;
using System.Linq;

public static class Program {

    public static int Main(string[] args) {
        RMScript map = Load(args);
        map.Main();
        Print(map);
        return 0;
    }

    /// <summary>
    /// The map as the host creates it, before Main(): default line-up, the given arguments, and the
    /// scenario's areas at placeholder positions.
    /// </summary>
    public static RMScript Load(string[] args) {
        RMScript map = new RMScript();
        map.Players.Add(new MatchPlayer(0, false, 0)); // Gaia
        map.Players.Add(new MatchPlayer(0, true, 1));
        map.Players.Add(new MatchPlayer(1, false, 8));
        map.Players.Add(new MatchPlayer(0, false, 1));
        map.Players.Add(new MatchPlayer(1, false, 8));
        foreach (string arg in args) {
            string[] nameValue = arg.Split('=', 2);
            if (nameValue[0].Length > 1 && nameValue[0][0] == 'P' && nameValue[0].Skip(1).All(char.IsDigit)) {
                string[] player = nameValue[1].Split(',');
                map.Players[int.Parse(nameValue[0].Substring(1))] = new MatchPlayer(int.Parse(player[0]), player[1] == "human", int.Parse(player[2]));
            } else {
                map.MapVariables[nameValue[0]] = nameValue.Length > 1 ? nameValue[1] : "";
            }
        }
        for (int i = 1; i <= 4; i++) {
            map.ScenarioAreas["Player" + i] = (i * 100f, 50f);
        }
        for (char area = 'A'; area <= 'H'; area++) {
            map.ScenarioAreas["Quest_Area_" + area] = ((area - 'A') * 50f, 300f);
        }
        return map;
    }

    private static void Print(RMScript map) {
        foreach (string call in map.HostCalls) {
            Console.WriteLine("host: " + call);
        }
        foreach ((string text, float progress) in map.StatusTexts) {
            Console.WriteLine("status [" + progress.ToString("0.0#", CultureInfo.InvariantCulture) + "]: " + text);
        }
        foreach (string line in map.InfoLines) {
            Console.WriteLine("info: " + line);
        }
        foreach (Trigger trigger in map.Triggers) {
            Console.WriteLine("trigger " + trigger.Name + (trigger.Active ? " active" : " inactive") + (trigger.RunImmediately ? ", runs at once" : ""));
            foreach (string condition in trigger.Conditions) {
                Console.WriteLine("  if " + condition);
            }
            foreach (string effect in trigger.Effects) {
                Console.WriteLine("  do " + effect);
            }
        }
    }
}
