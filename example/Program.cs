// The start: plays the game in the console, doing what Unity's player did. It builds the level that
// Application.LoadLevel names (mainMneu first), runs frames of 1/60 s and reads one command a line:
//   wait SECONDS | click X Y | click CAPTION | type TEXT | key KEYNAME | show
// Settings: SCORE_SERVER names a score server (else the stand-in starts here); PLAYER_PREFS the
// file that keeps names and bests (default playerprefs.txt).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

string url = Environment.GetEnvironmentVariable("SCORE_SERVER");
using var server = string.IsNullOrEmpty(url) ? new ScoreServer() : null;
Levels.ServerUrl = server?.Url ?? url;
Engine.Reset();
PlayerPrefs.Open(Environment.GetEnvironmentVariable("PLAYER_PREFS") ?? "playerprefs.txt");
Engine.LevelBuilder = level =>
{
    Console.WriteLine("[level] " + level);
    return Levels.Build(level);
};
Engine.LevelBuilder("mainMneu");
int logged = 0;

void Run(int frames)
{
    for (int i = 0; i < frames && !Engine.QuitRequested; i++)
    {
        Engine.Step();
        foreach (var line in Engine.Logs.Skip(logged)) Console.WriteLine("[log] " + line);
        logged = Engine.Logs.Count;
    }
}

string command;
while (!Engine.QuitRequested && (command = Console.ReadLine()) != null)
{
    var words = command.Trim().Split(' ', 2);
    string arg = words.Length > 1 ? words[1].Trim() : "";
    var xy = arg.Split(' ');
    switch (words[0])
    {
        case "wait":
            Run((int)Math.Round(double.Parse(arg, CultureInfo.InvariantCulture) / Engine.FrameTime));
            break;
        case "click" when xy.Length == 2 && float.TryParse(xy[0], out float x) && float.TryParse(xy[1], out float y):
            Engine.Click(x, y);
            Run(1);
            break;
        case "click":
            var target = GUI.drawn.Where(c => c.caption == arg).OrderBy(c => c.kind == "Label" || c.kind == "Box" ? 0 : 1).LastOrDefault();
            if (target == null) Console.WriteLine("no control drawn with the caption " + arg);
            else Engine.Click(target.rect.center.x, target.rect.center.y);
            Run(1);
            break;
        case "type":
            Engine.TypeText(arg);
            Run(arg.Length);
            break;
        case "key" when Enum.TryParse(arg, true, out KeyCode key):
            Engine.Press(key);
            Run(1);
            break;
        case "key":
            Console.WriteLine("the stand-in knows no key " + arg);
            break;
        case "show":
            foreach (var c in GUI.drawn.Where(c => c.kind != "DrawTexture" && (c.kind != "Label" || !string.IsNullOrEmpty(c.caption))).GroupBy(c => c.kind + c.caption).Select(g => g.Last()))
                Console.WriteLine("  " + c);
            foreach (GUIText t in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
                Console.WriteLine("  GUIText " + t.name + ": " + t.text);
            break;
        case "":
            break;
        default:
            Console.WriteLine("unknown command " + words[0]);
            break;
    }
}
if (Engine.QuitRequested) Console.WriteLine("[quit]");
