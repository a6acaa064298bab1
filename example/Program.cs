// The start: builds the scene, loads it, then reads one command a line (see README.md), runs it and
// one frame, and prints the state.
using System;
using System.Text;
using UnityEngine;

Console.OutputEncoding = Encoding.UTF8;
var scene = new Scene();
Engine.Load();
Console.Write(scene.State());
string line;
while ((line = Console.ReadLine()) != null)
{
	Console.WriteLine("> " + line);
	if (!scene.Run(line))
		break;
	Console.Write(scene.State());
}
