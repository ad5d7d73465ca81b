using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Engine.Start(Scenes.Levels);
		Host.Run(Console.In, Console.Out);
	}
}
