using System;
using UnityEngine;

// Loads "menu", then runs the typed commands, one a line, until input ends or the game quits.
Application.quitting += () => Environment.Exit(0);
Engine.Start(Scenes.BuildOrder);
string line;
while ((line = Console.ReadLine()) != null)
{
    Commands.Run(line);
}
