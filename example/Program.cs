// Starts the game as the engine would: loads scene0, then plays the commands read from standard
// input (see Commands) until the input ends or the game quits.
using System;
using UnityEngine;

Levels.Register();
EngineHost.LoadLevel("scene0");
EngineHost.Frame();
string line;
while (!EngineHost.quit && (line = Console.ReadLine()) != null)
{
	// As in the engine, a script's error is reported and the game goes on.
	try { Commands.Run(line); }
	catch (Exception e) { Console.WriteLine("error: " + e.Message); }
}
