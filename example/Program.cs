// Starts the game at the Menu scene and plays it from commands on standard input, one a line.
using System;
using UnityEngine;

Scenes.Register();
Host.Open("Menu");
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    if (line.Trim().Length == 0) continue;
    string output = Commands.Run(line);
    if (output.Length > 0) Console.WriteLine(output.TrimEnd());
}
