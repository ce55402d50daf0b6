using System;
using UnityEngine;

/// <summary>
/// Starts the game: the saved values (player.prefs in the working folder), the scene, then the
/// typed commands until the input ends or quit; the values are saved at the end.
/// </summary>
public static class Program
{
	public static void Main()
	{
		PlayerPrefs.Load("player.prefs");
		Player.BuildScene(Scene.Build);
		// One frame so that the first screen is up before the first command, as the tests do.
		Player.Frame();
		Player.Run(Console.In, Console.Out);
	}
}
