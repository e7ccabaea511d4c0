// The start: builds the menu scene, then plays one frame after each command typed on standard input (see README.md).
using System;

Console.Write(Engine.Begin("playerprefs.txt", args.Length > 1 ? int.Parse(args[0]) : 1280, args.Length > 1 ? int.Parse(args[1]) : 800));
string line;
while (!Engine.ended && (line = Console.ReadLine()) != null)
{
	Console.Write(Engine.Run(line));
}
