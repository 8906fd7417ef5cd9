using System;
using UnityEngine;

// Starts the game: the first argument names the scene, Logo when none; then one command a line
// on standard input, and the screen after each.
string scene = args.Length > 0 ? args[0] : "Logo";
if (!Scenes.Has(scene))
{
	Console.WriteLine("no scene " + scene);
	return 1;
}
Player player = new Player(scene);
Console.Write(player.Show());
string line;
while (!Application.quitting && (line = Console.ReadLine()) != null)
	Console.Write(player.Command(line));
return 0;
