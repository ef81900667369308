// Starts the game as the engine would: loads the match scene, then runs one frame for each line
// of input and prints the screen.
using System;
using UnityEngine;

MatchScene scene = new MatchScene();
string line;
while ((line = Console.ReadLine()) != null)
{
    if (!scene.Command(line))
        Console.WriteLine(MatchScene.Help);
    EngineLoop.Advance(EngineLoop.FrameTime);
    Console.Write(scene.Screen());
}
