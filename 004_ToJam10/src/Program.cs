/*
 * Entry point: runs Game1 and disposes it when the loop returns.
 */
using System;

namespace ToJam10
{
	static class Program
	{
		static void Main(string[] args)
		{
			using (Game1 game = new Game1())
			{
				game.Run();
			}
		}
	}
}
