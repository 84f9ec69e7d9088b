using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the game and answers each command of standard input with what is on screen.
/// Commands: tap NAME, key Escape|Space, type TEXT, swipe X1 Y1 X2 Y2 [SECONDS] [two], wait SECONDS, show,
/// relaunch (the game launched again on its saved PlayerPrefs), quit.
/// Option: --seed N.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		int tSeed = 1;
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--seed") tSeed = int.Parse(args[i + 1]);
		}
		Scene tScene = new Scene(tSeed);
		Console.WriteLine(tScene.Show());
		string tLine;
		while ((tLine = Console.ReadLine()) != null)
		{
			string[] tWords = tLine.Trim().Split(' ', 2);
			string tArg = tWords.Length > 1 ? tWords[1] : "";
			try
			{
				switch (tWords[0])
				{
					case "": continue;
					case "quit": return 0;
					case "tap": tScene.Tap(tArg); break;
					case "key": tScene.Key((KeyCode)Enum.Parse(typeof(KeyCode), tArg)); break;
					case "type": tScene.Type(tArg); break;
					case "wait": tScene.Wait(float.Parse(tArg, CultureInfo.InvariantCulture)); break;
					case "show": break;
					case "relaunch": tScene = new Scene(tSeed, true); break;
					case "swipe":
						// Optional: the drag's length in seconds, and "two" for a two-finger swipe.
						string[] tNum = tArg.Split(' ');
						bool tTwo = tNum[tNum.Length - 1] == "two";
						int tSteps = tNum.Length > (tTwo ? 5 : 4) ? Math.Max(1, (int)Math.Round(F(tNum[4]) / Scene.FrameTime)) : 8;
						tScene.Swipe(F(tNum[0]), F(tNum[1]), F(tNum[2]), F(tNum[3]), tSteps, tTwo ? 1 : 0);
						break;
					default: throw new ArgumentException("unknown command " + tWords[0]);
				}
				Console.WriteLine("> " + tLine.Trim());
				Console.WriteLine(tScene.Show());
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("> " + tLine.Trim());
				Console.WriteLine("error: " + e.Message);
			}
		}
		return 0;
	}

	static float F(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
