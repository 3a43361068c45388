/*
 * The start: plays the part of the Unity player. It builds the scene, runs the frame loop and
 * reads commands, one a line, from standard input until "quit" or the end of the input; quitting
 * saves the game's data as the application does when it closes.
 */
using System;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		GameScene.Build ();
		Console.WriteLine ("commands: click Script.Method [int], choose N, tap ahead|left|right|beside-left|beside-right|far, wait SECONDS, show, quit");
		string line;
		while ((line = Console.ReadLine ()) != null && Commands.Run (line)) {
		}
		PlayerLoop.Quit ();
	}
}
