using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time, each from a clean start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest {
	// What the game printed: the bridge's events, the vibration, the logs.
	protected StringWriter output = new StringWriter();

	protected GameTest() {
		PlayerPrefs.DeleteAll();
		DataPre.sound = true;
		SceneName.currentPlayCount = 0;
		Input.held.Clear();
		Input.last.Clear();
		Input.acceleration = Vector3.zero;
		UnityEngine.Random.random = new System.Random();
		Engine.quit = false;
		Console.SetOut(output);
	}

	protected static void run(params string[] lines) {
		foreach (string line in lines) {
			Host.run(line);
		}
	}

	protected static GameObject find(string name) {
		return Host.find(name);
	}

	protected static string text(string name) {
		return find(name).GetComponent<UILabel>().text;
	}

	protected static string playButton() {
		return find("PlayButton").GetComponent<UIButton>().normalSprite;
	}

	// The objects whose sound plays, by name.
	protected static string playing() {
		return string.Join(",", Engine.objects.Where(o => o.GetComponent<AudioSource>() != null && o.GetComponent<AudioSource>().isPlaying).Select(o => o.name));
	}

	protected static GameObject[] tagged(string tag) {
		return Engine.objects.Where(o => o.tag == tag).ToArray();
	}
}
