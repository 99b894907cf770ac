/*
 * Builds the shop scene if an argument is "shop", and the sea scene otherwise. After one frame,
 * the sea also starts a server on port 25000 for 8 connections. Each line then read from standard
 * input becomes host input, frames or a printout, and any change of loaded level is reported after
 * it.
 */
using System;
using System.Linq;
using UnityEngine;

// The host's part: builds a scene, runs the engine stand-in's frames and takes typed commands, one a line.
Host.Reset();
bool shop = args.Contains("shop");
if (shop) Scenes.Shop();
else Scenes.Sea();
Host.Frame(1 / 30f);
if (!shop) Network.InitializeServer(8, 25000, false);
string level = Application.loadedLevelName, line;
while ((line = Console.ReadLine()) != null)
{
	string[] word = line.Trim().Split(' ');
	switch (word[0])
	{
		// Each frame adds 1/30 s, so "frames 30" moves Time.time on by one second.
		case "frames": for (int i = int.Parse(word[1]); i > 0; i--) Host.Frame(1 / 30f); break;
		case "click": Host.Click(float.Parse(word[1]), float.Parse(word[2])); break;
		case "hold": Host.Hold(word[1], true); break;
		case "release": Host.Hold(word[1], false); break;
		case "axis": Host.Axis(word[1], float.Parse(word[2])); break;
		case "key": Host.Key(Enum.Parse<KeyCode>(word[1])); break;
		// Drops the five characters "type " so that spaces inside the text survive: "type hi
		// there" types "hi there".
		case "type": Host.Type(line.Trim().Substring(5)); break;
		case "resize": Host.SetScreen(int.Parse(word[1]), int.Parse(word[2])); break;
		case "join": Host.Join(); break;
		case "screen": Host.gui.ForEach(control => Console.WriteLine(control)); break;
		case "ships":
			foreach (GameObject ship in GameObject.FindGameObjectsWithTag("Player"))
				Console.WriteLine($"ship {ship.networkView.viewID.id} at {ship.transform.position}, health {ship.GetComponent<ShipHealth>().currentHealth}, moving {ship.GetComponent<ShipMovement>().moving}");
			break;
		case "": break;
		default: Console.WriteLine("unknown command: " + line); break;
	}
	if (Application.loadedLevelName != level) Console.WriteLine("loaded level " + (level = Application.loadedLevelName));
}
