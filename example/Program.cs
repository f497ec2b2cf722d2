using System;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Starts scene 0, then reads one command a line from standard input until its end or
    /// Application.Quit.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            Game.Start();
            string line;
            while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line);
                Game.Run(line);
            }
            if (EngineHost.QuitRequested) Console.WriteLine("[quit]");
            return 0;
        }
    }
}
