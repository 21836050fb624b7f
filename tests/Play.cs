using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine is one per process, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game through the host, as the program does, and gives back what it printed.
static class Play {
	// A fresh save folder; values set on PlayerPrefs after this are there when the game starts.
	public static void Fresh() =>
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "escape-test-" + Guid.NewGuid());

	// Saves these items in the inventory's slots, in order.
	public static void Items(params string[] names) {
		for (int i = 0; i < names.Length; i++) PlayerPrefs.SetString("item" + i, names[i]);
	}

	// Starts the program on the current save folder, its scripts' statics as new.
	public static string Start(string options = "") {
		GameManager.isFirstAdfuri = GameManager.isFirstAdfuri01 = GameManager.isFirstAdfuri3 = true;
		GameManager.isNowAdfuri = GameManager.isNowAdfuri2 = GameManager.isNowAdfuri3 = false;
		GameManager.intAdCt = GameManager.ad1 = GameManager.ad2 = GameManager.ad3 = 0;
		var args = options.Split(' ', StringSplitOptions.RemoveEmptyEntries).Concat(new[] { "--data", Application.persistentDataPath });
		return Printed(() => Host.Start(args.ToArray()));
	}

	public static string NewGame(string options = "") {
		Fresh();
		return Start("--scene GameScene " + options);
	}

	// Quits, saving as the program does, and starts a later run on what the file holds.
	public static string Restart(string options = "") {
		PlayerPrefs.Save();
		var saved = PlayerPrefs.FilePath;
		Fresh();
		Directory.CreateDirectory(Application.persistentDataPath);
		File.Copy(saved, PlayerPrefs.FilePath);
		return Start(options);
	}

	// Typed commands, one a line or split by ';'; "command *N" types it N times.
	public static string Do(string commands) => Printed(() => {
		foreach (var line in commands.Split('\n', ';').Select(l => l.Trim()).Where(l => l != "")) {
			var parts = line.Split(" *");
			for (int i = 0; i < (parts.Length > 1 ? int.Parse(parts[1]) : 1); i++) Host.Do(parts[0]);
		}
	});

	// A click with no frames run after it.
	public static string Click(string target, string method, object arg = null) =>
		Printed(() => Engine.Call(GameObject.Find(target), method, arg));

	public static string Printed(Action action) {
		var before = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try { action(); } finally { Console.SetOut(before); }
		return output.ToString();
	}

	public static T Get<T>() where T : UnityEngine.Object => (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	public static string Scene => SceneManager.GetActiveScene().name;
	public static float Alpha(GameObject panel) => panel.GetComponent<CanvasGroup>().alpha;
	public static string Text(GameObject holder) => holder.GetComponent<Text>().text;
	public static string Slot(int i) => Get<ItemManager>().ItemListButton[i].GetComponent<Image>().sprite?.name;
	public static string[] Slots => Enumerable.Range(0, 5).Select(Slot).ToArray();
}
