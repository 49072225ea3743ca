// The start: does Unity's part (frames, touches, button presses) and reads typed commands.
//   tap NAME            presses the button NAME
//   swipe X1 Y1 X2 Y2   one finger across the screen, in pixels (1920 x 1080, y up)
//   wait S              S seconds pass in real time
// After each command it prints the buttons on screen and what changed there; the log prints as it comes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public const float frameTime = 1 / 30f;
	static Dictionary<object, string> seen = new Dictionary<object, string>();
	static string buttons;
	static int scene = -1;

	public static void Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Boot();
		Report();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			try
			{
				if (words[0] == "tap" && words.Length == 2) Tap(words[1]);
				else if (words[0] == "swipe" && words.Length == 5) Swipe(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3]), float.Parse(words[4]));
				else if (words[0] == "wait" && words.Length == 2) Wait(float.Parse(words[1]));
				else Console.WriteLine("commands: tap NAME, swipe X1 Y1 X2 Y2, wait S");
			}
			catch (FormatException) { Console.WriteLine("numbers expected"); }
			Report();
		}
	}

	/// <summary>A fresh start: the Splash scene, which opens the menu.</summary>
	public static void Boot()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.LoadNow(0);
		Frames(0.5f);
	}

	public static void Frames(float seconds)
	{
		for (float t = 0; t < seconds; t += frameTime) Engine.Frame(frameTime);
	}

	public static void Tap(string name)
	{
		Button button = Find(name);
		if (button == null) Console.WriteLine("no button " + name + " on screen");
		else button.onClick.Invoke();
		Frames(0.5f);
	}

	public static Button Find(string name)
	{
		return Engine.Objects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
	}

	/// <summary>One finger across the screen over a few frames; then the ball has time to land.</summary>
	public static void Swipe(float x1, float y1, float x2, float y2)
	{
		for (int i = 0; i <= 6; i++)
		{
			TouchPhase phase = i == 0 ? TouchPhase.Began : i == 6 ? TouchPhase.Ended : TouchPhase.Moved;
			Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x1 + (x2 - x1) * i / 6, y1 + (y2 - y1) * i / 6) } };
			Engine.Frame(frameTime);
		}
		Input.touches = new Touch[0];
		Frames(3);
	}

	public static void Wait(float seconds)
	{
		for (float t = 0; t < seconds; t += frameTime)
		{
			Thread.Sleep((int)(frameTime * 1000));
			Engine.Frame(frameTime);
		}
	}

	static void Report()
	{
		if (scene != Application.loadedLevel)
		{
			scene = Application.loadedLevel;
			seen.Clear();
			Console.WriteLine("== scene " + new[] { "Splash", "Menu", "Game" }[scene]);
		}
		List<GameObject> shown = Engine.Objects.Where(o => o.activeInHierarchy).ToList();
		string now = string.Join(" ", shown.Where(o => o.GetComponent<Button>() != null).Select(o => o.name).Distinct());
		if (now != buttons) Console.WriteLine("buttons: " + (buttons = now));
		// Each line is "where: what"; a line is printed when it changes.
		Dictionary<object, string> state = new Dictionary<object, string>();
		foreach (GameObject o in shown)
		{
			Text text = o.GetComponent<Text>();
			Image image = o.GetComponent<Image>();
			string at = o.GetComponent<Target>() != null ? " at " + ((RectTransform)o.transform).anchoredPosition : "";
			string where = (o.transform.parent == null ? "" : o.transform.parent.name + "/") + o.name + ": ";
			if (text != null) state[o] = where + text.text;
			else if (image != null) state[o] = where + (image.sprite == null ? "image" : image.sprite.name) + (image.color.Equals(Color.white) ? "" : " " + image.color) + at;
		}
		foreach (Material m in Scenes.kit) state[m] = "kit " + m.name + ": " + (m.mainTexture == null ? "" : m.mainTexture.name);
		foreach (var s in state.Where(s => !seen.ContainsKey(s.Key) || seen[s.Key] != s.Value)) Console.WriteLine("  " + s.Value);
		foreach (var s in seen.Where(s => !state.ContainsKey(s.Key))) Console.WriteLine("  " + s.Value.Substring(0, s.Value.IndexOf(": ")) + ": (hidden)");
		seen = state;
	}
}
