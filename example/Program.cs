// Starts the game on the stand-in engine and plays it from typed commands, one a line, until the
// input ends or the game quits: tap X, drag X DX DY, back, wait S. After each command it prints
// what the screen shows; the stand-ins' reports come out as they happen.
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
	static void Main()
	{
		var game = new GameScene();
		Show(game);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			bool done = words[0] switch
			{
				"tap" when words.Length == 2 => game.Tap(words[1]),
				"drag" when words.Length == 4 => game.Drag(words[1], Number(words[2]), Number(words[3])),
				"back" => game.Back(),
				"wait" when words.Length == 2 => game.Wait(Number(words[1])),
				_ => false,
			};
			if (!done)
				Console.WriteLine("? " + line + " (tap X, drag X DX DY, back, wait S; X names an object or sprite on screen)");
			Show(game);
		}
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static void Show(GameScene game) => Console.WriteLine("screen: " + string.Join(" ", game.Screen()));
}
