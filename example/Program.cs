// Starts the game in the console: reads typed commands, one a line, until quit or the end of
// the input. An optional first argument WIDTHxHEIGHT sets the screen size.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Host host = new Host();
        host.Start(Environment.TickCount);
        if (args.Length > 0)
        {
            string[] size = args[0].Split('x');
            Engine.SetScreenSize(int.Parse(size[0]), int.Parse(size[1]));
        }
        string line;
        while (!host.Quitted && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            if (!host.Run(line.Trim()))
            {
                Console.WriteLine("commands: wait S, click TYPE ARG, back, press, release, swipe DX, show, quit");
            }
        }
        if (!host.Quitted)
        {
            host.Run("quit");
        }
    }
}
