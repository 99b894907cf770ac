using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps static state, so tests run one at a time, each from a reset host.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected GameTest() => Host.Reset();

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Host.Frame(1 / 30f);
	}

	// The sea scene with the server started after its first frame, as the example starts it; returns this peer's ship.
	protected static GameObject StartSea()
	{
		Scenes.Sea();
		Frames(1);
		Network.InitializeServer(8, 25000, false);
		return Ships()[0];
	}

	protected static GameObject[] Ships() => GameObject.FindGameObjectsWithTag("Player");
	protected static GuiControl[] Drawn(string kind) => Host.gui.Where(c => c.kind == kind).ToArray();
	protected static void Click(GuiControl control) => Host.Click(control.rect.x + 1, control.rect.y + 1);
}
