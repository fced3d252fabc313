// The start: KEY=VALUE arguments seed PlayerPrefs, then scene 0 loads and each typed line is one
// frame: a click on the scene script's handler of that name, or Escape for the Back key.
using System;
using UnityEngine;

foreach (var arg in args)
{
    var pair = arg.Split('=', 2);
    if (int.TryParse(pair[1], out var number)) PlayerPrefs.SetInt(pair[0], number);
    else PlayerPrefs.SetString(pair[0], pair[1]);
}
var engine = new Engine();
engine.Load(0);
Console.WriteLine(engine.Screen());
string line;
while (!Application.quit && (line = Console.ReadLine()) != null)
{
    engine.Frame(line.Trim());
    Console.WriteLine(engine.Screen());
}
