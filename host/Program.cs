// The start: boots the player, loads MainScene and feeds each line of standard input to Commands.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main (string[] args)
	{
		Boot.Setup (Array.IndexOf (args, "--debug") >= 0);
		SceneManager.LoadScene ("MainScene");
		Player.Frame ();
		string line;
		while (!Player.hasQuit && (line = Console.ReadLine ()) != null && Commands.Run (line)) {
		}
		if (!Player.hasQuit) {
			Application.Quit ();
		}
	}
}
