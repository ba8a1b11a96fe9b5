/*
 * Runs the game from the console: Main reads screen size and platform from the arguments, loads
 * level 0 through Scenes, then turns each input line into a Scenes call that advances frames. It
 * prints every active object before the first command and again after each one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The start: plays the host, as the README shows. End of input or Application.Quit ends it.
public static class Program
{
	public static void Main(string[] args)
	{
		// Two leading integers set the screen size, e.g. 1024 768; the width is parsed straight
		// into Screen.width.
		if (args.Length >= 2 && int.TryParse(args[0], out Screen.width)) Screen.height = int.Parse(args[1]);
		if (args.Contains("iphone")) Application.platform = RuntimePlatform.IPhonePlayer;
		Scenes.Load(0);
		Print();
		string line;
		while (!Application.quitted && (line = Console.ReadLine()) != null)
		{
			// Splits at the first space only, so a name may itself contain spaces.
			string[] word = line.Trim().Split(' ', 2);
			try
			{
				switch (word[0])
				{
				case "click": Scenes.Click(word[1]); break;
				case "esc": Scenes.Esc(); break;
				case "wait": Scenes.Wait(float.Parse(word[1])); break;
				case "fire": Scenes.Fire(word[1]); break;
				// An unknown command prints only this usage line and skips the Print below.
				default: Console.WriteLine("commands: click NAME, esc, wait SECONDS, fire NAME"); continue;
				}
			}
			catch (NullReferenceException)
			{
				// Scenes.Find gives null for a name with no active object, and using that result
				// throws the exception caught here.
				Console.WriteLine("no active object " + word[1]);
			}
			Print();
		}
	}

	static string Path(Transform t)
	{
		return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
	}

	// The level, then each active object: path, position, local rotation and what its parts show.
	static void Print()
	{
		Console.WriteLine("level " + Application.loadedLevel + " " + Scenes.levels[Application.loadedLevel]);
		List<string> lines = new List<string>();
		foreach (GameObject g in Host.scene.Where(g => g.activeInHierarchy))
		{
			string s = "  " + Path(g.transform) + " " + g.transform.position;
			if (g.transform.localEulerAngles.magnitude > 0.05f) s += " rotation " + g.transform.localEulerAngles;
			if (g.GetComponent<TextMesh>() is TextMesh text) s += " text \"" + text.text + "\"";
			if (g.GetComponent<Camera>() is Camera camera) s += " fieldOfView " + camera.fieldOfView;
			if (g.GetComponent<Renderer>() is Renderer renderer) s += " colour " + renderer.material.color + " offset " + renderer.material.mainTextureOffset;
			if (g.GetComponent<Rigidbody>() is Rigidbody rigidbody) s += " velocity " + rigidbody.velocity;
			if (g.GetComponent<AudioSource>() is AudioSource audio) s += " volume " + audio.volume;
			lines.Add(s);
		}
		// Equal lines print once, in order of first appearance, e.g. three identical ones as a
		// single line ending " x3".
		foreach (IGrouping<string, string> same in lines.GroupBy(l => l)) Console.WriteLine(same.Key + (same.Count() > 1 ? " x" + same.Count() : ""));
	}
}
