// The scenes that the scripts expect, built in code as Unity's scene files would hold them, with
// blank placeholders for the art.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using SocialConnector;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	// Every item the scripts use.
	public static readonly string[] Items = {
		"Item_Telescope_00", "Item_Statue00_00", "Item_Statue01_00", "Item_StatueAll_00", "Item_RedGear_00", "Item_Lightbulb_00",
		"Item_BlueGear_00", "Item_Knife_00", "Item_GreenGear_00", "Item_Bone_00", "Item_Goggles_00", "Item_Wrench_00",
		"Item_KeyParts00_00", "Item_KeyParts01_00", "Item_SmallKey_00", "Item_Button_00", "Item_Compass_00", "Item_LastKey_00" };

	// Each array is as long as the highest index the scripts use, plus one.
	static readonly Dictionary<string, int> lengths = new Dictionary<string, int> {
		["floor00Zoom00"] = 5, ["floor00Zoom01"] = 3, ["floor00Zoom02"] = 1,
		["floor01Zoom00"] = 5, ["floor01Zoom01"] = 2, ["floor01Zoom02"] = 1,
		["floor02Zoom00"] = 2, ["floor02Zoom01"] = 4, ["floor02Zoom02"] = 4, ["floor02Zoom03"] = 1, ["floor02Zoom04"] = 1,
		["floor03Zoom00"] = 5, ["floor03Zoom01"] = 3, ["floor03Zoom02"] = 1,
		["floor04Zoom00"] = 5, ["floor04Zoom01"] = 3, ["floor04Zoom02"] = 1,
		["floor05Zoom00"] = 6, ["floor05Zoom01"] = 2, ["floor05Zoom02"] = 1,
		["floor06Zoom00"] = 4, ["floor06Zoom01"] = 2,
		["Image_Drawer00Alpha"] = 4, ["Sp_Drawer00_Num"] = 7, ["Image_Lever"] = 4, ["Btn_Lever"] = 4, ["Sp_Lever_Num"] = 2,
		["StatueArray"] = 4, ["imgNumObj"] = 12, ["Image_Globe"] = 3, ["imgNumObjCabinet"] = 6,
		["Image_BlueDoorNum"] = 4, ["Sp_BDoor00_Num"] = 10, ["Image_BlueBtn"] = 12, ["Sp_BBtn_Num"] = 2, ["imgNumObjGreen"] = 8,
		["Image_R05_MeterSwitch"] = 4, ["Image_KeyBoxAlpha"] = 6, ["Sp_KeyBox_Alpha"] = 6,
	};

	public static void Register() {
		Engine.scenes["TitleScene"] = Title;
		Engine.scenes["GameScene"] = Game;
		Engine.scenes["CreditScene"] = Credit;
		Engine.scenes["LoadScene"] = () => {
			var loading = Script<LoadScene>();
			loading.slider = loading.gameObject.AddComponent<Slider>();
		};
	}

	/// <summary>
	/// Each script gets its own GameObject named after its type, which is how
	/// GameObject.Find("Moviepop") in the tests reaches it.
	/// </summary>
	static T Script<T>() where T : MonoBehaviour, new() => new GameObject(typeof(T).Name).AddComponent<T>();

	/// <summary>
	/// Every placeholder carries an Image, a CanvasGroup and a Text, so a script can read its
	/// sprite, alpha or text whatever the field is used for.
	/// </summary>
	static GameObject Placeholder(string name) {
		var go = new GameObject(name);
		go.AddComponent<Image>();
		go.AddComponent<CanvasGroup>();
		go.AddComponent<Text>();
		return go;
	}

	static object Make(Type type, string name) {
		if (type == typeof(GameObject)) return Placeholder(name);
		if (type == typeof(Sprite)) return new Sprite { name = name };
		if (type == typeof(AudioClip)) return new AudioClip { name = name };
		if (type == typeof(Slider)) return Placeholder(name).AddComponent<Slider>();
		if (type == typeof(AudioSource)) return new GameObject(name).AddComponent<AudioSource>();
		// Any other reference type is whatever FindObjectOfType returns, so all scripts must be
		// created before the first Fill.
		return UnityEngine.Object.FindObjectOfType(type);
	}

	// Gives each public reference field that is still empty its own placeholder.
	static void Fill(MonoBehaviour script) {
		foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			// Fields already set are kept, so references wired before Fill, such as the menu's
			// hint canvas copied to the movie, are shared and not replaced.
			if (f.FieldType.IsValueType || f.FieldType == typeof(string) || f.GetValue(script) != null) continue;
			if (!f.FieldType.IsArray) f.SetValue(script, Make(f.FieldType, f.Name));
			else {
				// An array field missing from lengths throws KeyNotFoundException here.
				var array = Array.CreateInstance(f.FieldType.GetElementType(), lengths[f.Name]);
				// Elements are named like "floor02Zoom02[1]", the names the tests pass to
				// GameObject.Find.
				for (int i = 0; i < array.Length; i++) array.SetValue(Make(f.FieldType.GetElementType(), $"{f.Name}[{i}]"), i);
				f.SetValue(script, array);
			}
		}
	}

	// The GameObjects in the script's fields whose names match, array elements included.
	static IEnumerable<GameObject> Fields(MonoBehaviour script, string pattern) =>
		script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => Regex.IsMatch(f.Name, pattern))
			.SelectMany(f => f.GetValue(script) is GameObject[] array ? array : new[] { f.GetValue(script) as GameObject });

	// The music plays from the start, as an AudioSource set to play on awake does.
	static void Sound(SoundManager sound) {
		Fill(sound);
		sound.bgmSource.clip = new AudioClip { name = "bgm" };
		sound.bgmSource.Play();
	}

	static void Title() {
		var title = Script<TitleManager>();
		Script<FadeSample>();
		Script<Gizmo>();
		var lever = Script<SliderScript>();
		lever.slider = lever.gameObject.AddComponent<Slider>();
		Fill(title);
		title.ConfirmCanvas.SetActive(false);
		title.volumeCanvas.SetActive(false);
		Sound(Script<SoundManager>());
	}

	static void Credit() {
		Script<TitleBackBtnObject>();
		Script<ReviewBtnObject>();
		Sound(Script<SoundManager>());
	}

	static void Game() {
		Script<HintManager>();
		var game = Script<GameManager>();
		var items = Script<ItemManager>();
		var menu = Script<MenuObject>();
		var movie = Script<Moviepop>();
		var sound = Script<SoundManager>();
		Script<MemoryWarningReciever>();
		Script<MysteryManager>();
		Script<ShareSystem>();
		Script<AdfurikunMovieNativeAdViewUtility>();
		Script<AdfurikunMovieRewardUtility>();

		game.ItemManager = items.gameObject;
		items.GameObj = menu.GameObj = game.gameObject;
		game.roomObjects = Enumerable.Range(0, 4).Select(i => Placeholder("Room0" + i)).ToArray();
		items.ItemSprite = Items.Select(name => new Sprite { name = name }).ToArray();
		items.ItemTargetPanel = Items.Select(Placeholder).ToArray();
		items.ItemListButton = Enumerable.Range(0, 5).Select(i => new GameObject($"ItemListButton[{i}]")).ToArray();
		foreach (var slot in items.ItemListButton) slot.AddComponent<Image>();
		// The menu is filled first so that the movie and game can take its hint canvas, hint text
		// and menu canvas before their own Fill skips those fields.
		Fill(menu);
		movie.hintCanvas = menu.hintCanvas;
		movie.HintText = menu.HintText;
		game.MenuCanvas = menu.menuCanvas;
		Fill(game);
		Fill(items);
		Fill(movie);
		Sound(sound);
		game.floor01Zoom00[1].name = "R01_Globe00_00";
		game.floor02Zoom00[0].name = "R02_BlueDoor00_00";
		game.floor02Zoom00[1].name = "R02_TV00_00";

		// Of the four rooms only Room00 starts active.
		foreach (var room in game.roomObjects.Skip(1)) room.SetActive(false);
		// (?!Panel) keeps Movie_Panel from this match; it is deactivated below instead of made
		// transparent.
		foreach (var panel in Fields(game, "^(floor0.Zoom0.|FloorPanel0.|Movie_(?!Panel).*)$")) panel.GetComponent<CanvasGroup>().alpha = 0;
		foreach (var hidden in Fields(game, "^(Set_.*|imgNumObj.*|Movie_Panel)$").Concat(Fields(menu, "Canvas|HintConfirm"))
			.Concat(Fields(items, "ItemPanel|ItemTargetPanel|itemBackPanel|TextBox"))) hidden.SetActive(false);
	}
}
