// The program's start: builds level 0, runs a frame, loads the menu, then reads one command a line
// from standard input until it ends, and writes the prefs back to PlayerPrefs.txt.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Start("PlayerPrefs.txt");
		string line;
		while ((line = Console.ReadLine()) != null) Host.Run(line);
		PlayerPrefs.Save();
	}
}
