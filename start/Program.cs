// Starts the game at its boot scene and runs frames in real time, taking one command a line.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
	const float FrameSeconds = 1f / 30f;

	public static void Main()
	{
		Console.WriteLine("Commands: " + Host.Help);
		Host.Boot();
		BlockingCollection<string> input = new BlockingCollection<string>();
		new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) input.Add(line);
			input.CompleteAdding();
		}) { IsBackground = true }.Start();

		Stopwatch clock = Stopwatch.StartNew();
		double waitUntil = 0;
		while (!Host.Quit)
		{
			while (clock.Elapsed.TotalSeconds >= waitUntil && input.TryTake(out string line))
			{
				Console.WriteLine("> " + line);
				waitUntil = clock.Elapsed.TotalSeconds + Host.Execute(line);
			}
			// The end of the input is the player leaving the game.
			if (input.IsCompleted && clock.Elapsed.TotalSeconds >= waitUntil) Host.Execute("quit");
			Engine.Step(FrameSeconds);
			Thread.Sleep((int)(FrameSeconds * 1000));
		}
	}
}
