using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game as the example starts it: a fresh boot into the menu, then the player's taps and swipes.</summary>
public abstract class Play
{
	protected StringWriter output = new StringWriter();

	protected Play()
	{
		Console.SetOut(output);
		// Static state outlives a scene but not the app: a new run has no championship under way.
		Championship.opponentTeam = null;
		Host.Boot();
	}

	protected static GameObject Find(string name)
	{
		return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	protected static string Text(string name)
	{
		return Find(name).GetComponent<Text>().text;
	}

	/// <summary>Presses a button that must be on screen.</summary>
	protected static void Tap(string name)
	{
		Assert.NotNull(Host.Find(name));
		Host.Tap(name);
	}

	/// <summary>A kick from the bottom of the screen to the goal point (x, y), in pixels from the goal's centre.</summary>
	protected static void Kick(float x, float y)
	{
		Host.Swipe(960, 100, 960 + x, 540 + y);
	}
}
