// Plays the Unity player's part: starts in the first scene, then after each typed line prints the screen.
using System;

Player.Start ();
Console.WriteLine (Player.Screen ());
for (string line; (line = Console.ReadLine ()) != null;) {
	Player.Type (line);
	Console.WriteLine (Player.Screen ());
}
