// Starts the game on the console: the commands come from standard input, what happens goes to standard output.
using System;

var host = new PooPride.Host.Host { Echo = Console.WriteLine };
host.Start();
host.Loop(Console.In);
