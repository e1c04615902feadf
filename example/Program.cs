// Starts the game: builds the scene from the shipped decks or the decks file given as the
// argument, then plays it from the typed lines until q or the end of input.
using System;
using UnityEngine;

Scene scene = Scene.Build(args.Length > 0 ? args[0] : Scene.ShippedDecks);
PlayerLoop.RunFrame();
Console.WriteLine(scene.Screen());
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "q")
{
    Console.WriteLine(scene.Command(line));
}
