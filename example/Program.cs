// Starts the game at its title screen and runs it on typed commands until the input ends or the game quits.
using System;
using UnityEngine;

Host.Start("title");
Console.WriteLine(Host.Do("wait 0.02"));
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
	Console.WriteLine(Host.Do(line));
