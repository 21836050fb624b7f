/*
 * Plays the game scene through typed commands and clicks, then checks the shown views, the
 * inventory slots, the saved PlayerPrefs and the printed log. Each test begins with Play.Fresh or
 * Play.NewGame, so it runs on an empty save folder. Values set on PlayerPrefs between Fresh and
 * Start are what the game loads. Play.Restart copies the saved file into a new folder to show what
 * persists. Printed lines tagged [ad], [sound], [share] and [open] are matched as text, so
 * changing how those lines are printed breaks these assertions.
 */
using System.Collections.Generic;
using System.Linq;
using SocialConnector;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The game scene (G1 to G15).
public class GameTests {
	/// <summary>
	/// Found with FindObjectOfType on each access, so after a restart or scene load it returns the
	/// object of the current scene rather than one from an earlier run.
	/// </summary>
	static GameManager Game => Play.Get<GameManager>();
	static MenuObject Menu => Play.Get<MenuObject>();

	[Fact]
	public void G1_Start() {
		Play.Fresh();
		// These flags are saved before Start so the scene loads as a resumed game. item2 names the
		// telescope, yet the assertion below expects it in slot 0.
		foreach (var key in new[] { "Item_Telescope_00", "setLightbulb", "Item_Goggles_00", "saveDestroy" }) PlayerPrefs.SetInt(key, 1);
		PlayerPrefs.SetString("item2", "Item_Telescope_00");
		// Checked at the end against getHintCt, so the saved hint step is restored on load.
		PlayerPrefs.SetInt("HintCt", 5);
		Play.Start();
		// The scene is loaded by hand inside Printed so the output printed during load is
		// captured. Engine.Run advances 1.5 seconds of frames before the checks.
		var output = Play.Printed(() => {
			SceneManager.LoadScene("GameScene");
			Engine.Run(1.5f);
		});
		Assert.False(Game.turnRBtn.activeSelf);
		Play.Do("GameManager turnR");
		Assert.True(Game.roomObjects[0].activeSelf);
		Assert.True(Game.turnRBtn.activeSelf);
		// With Item_Telescope_00 saved as 1, its pick-up button stays hidden.
		Assert.False(Game.Btn_Get_Telescope_00.activeSelf);
		Assert.Same(Game.sp_Room00_01, Game.roomObjects[0].GetComponent<Image>().sprite);
		Assert.Same(Game.sp_Room01_01, Game.roomObjects[1].GetComponent<Image>().sprite);
		Assert.Equal("Item_Telescope_00", Play.Slot(0));
		Assert.Equal(5, Game.hintManager.getHintCt());
		// The fresh folder had no start value, so loading the game scene is what saves it as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("start"));
		// The captured output covers only the load and the 1.5 s run, not the turn, so every ad
		// line must come from scene load.
		foreach (var ad in new[] { "banner shown", "interstitial loaded", "native movie loaded" }) Assert.Contains("[ad] " + ad, output);
	}

	[Fact]
	public void G2_Turning() {
		Play.NewGame();
		// rooms holds the four room views in order. From the starting view a right turn shows
		// index 1, and two left turns from there show index 3, so turning wraps around the four.
		var rooms = Game.roomObjects;
		Play.Do("GameManager turnR");
		Assert.Equal(new[] { false, true, false, false }, rooms.Select(r => r.activeSelf));
		// The room that becomes active is placed at x 0.
		Assert.Equal(0f, rooms[1].transform.position.x);
		Play.Do("GameManager turnL *2");
		Assert.Equal(new[] { false, false, false, true }, rooms.Select(r => r.activeSelf));

		// Two more left turns return to index 1. The red door's 00_00 and 00_03 buttons lead to
		// floor panel 04, and from there turning moves between floor panels 04 and 05 instead of
		// between rooms.
		Play.Do("GameManager turnL *2; GameManager Btn_R01_RedDoor00_00; GameManager Btn_R01_RedDoor00_03; GameManager turnR");
		Assert.False(Game.FloorPanel04.activeSelf);
		Assert.True(Game.FloorPanel05.activeSelf);
		Play.Do("GameManager turnL");
		Assert.True(Game.FloorPanel04.activeSelf);
		Assert.False(Game.FloorPanel05.activeSelf);
	}

	[Fact]
	public void G3_Zoom() {
		Play.NewGame();
		// The zoom buttons take an index. Each zoom view is a CanvasGroup raised to alpha 1, and
		// zoomDown backs out one level at a time: first floor00Zoom01[1], then floor00Zoom00[0],
		// after which the turn button is back.
		Play.Do("GameManager pushZoom00Btn 0; GameManager pushZoom01Btn 1");
		Assert.Equal(1f, Play.Alpha(Game.floor00Zoom00[0]));
		Assert.Equal(1f, Play.Alpha(Game.floor00Zoom01[1]));
		Assert.True(Game.zoomDBtn.activeSelf);
		Play.Do("GameManager zoomDown");
		Assert.Equal(0f, Play.Alpha(Game.floor00Zoom01[1]));
		Assert.Equal(1f, Play.Alpha(Game.floor00Zoom00[0]));
		Play.Do("GameManager zoomDown");
		Assert.Equal(0f, Play.Alpha(Game.floor00Zoom00[0]));
		Assert.True(Game.turnRBtn.activeSelf);
		// A button in the room can also open a zoom view directly, here floor00Zoom00[3].
		Play.Do("GameManager Btn_R00_Tarot00_00");
		Assert.Equal(1f, Play.Alpha(Game.floor00Zoom00[3]));
		Play.Do("GameManager zoomDown");

		// floors and doors are indexed by room minus 1: room 1 pairs the red door with
		// FloorPanel04, room 2 blue with 05, room 3 green with 06. Each turnR moves on one room
		// because the zoomDown that ends the previous pass restores the room view.
		var floors = new[] { Game.FloorPanel04, Game.FloorPanel05, Game.FloorPanel06 };
		var doors = new[] { "R01_RedDoor", "R02_BlueDoor", "R03_GreenDoor" };
		for (int room = 1; room <= 3; room++) {
			// No line from these commands may contain [error].
			Assert.DoesNotContain("[error]", Play.Do($"GameManager turnR; GameManager Btn_{doors[room - 1]}00_00; GameManager Btn_{doors[room - 1]}00_03"));
			Assert.Equal(1f, Play.Alpha(floors[room - 1]));
			Assert.False(Game.roomObjects[room].activeSelf);
			Play.Do("GameManager zoomDown");
			Assert.Equal(0f, Play.Alpha(floors[room - 1]));
			Assert.True(Game.roomObjects[room].activeSelf);
		}
	}

	[Fact]
	public void G4_PickUps() {
		Play.NewGame();
		// Picking up the telescope hides both its button and its image, fills slot 0 and sets the
		// hint count to 1.
		Play.Do("GameManager turnL; GameManager Btn_R03_Get_Telescope_00");
		Assert.False(Game.Btn_Get_Telescope_00.activeSelf);
		Assert.False(Game.Image_Get_Telescope_00.activeSelf);
		Assert.Equal("Item_Telescope_00", Play.Slot(0));
		Assert.Equal(1, Game.hintManager.getHintCt());

		// After Restart the pick-up stays hidden and the slot and hint count come back. Pressing
		// the pick-up again adds no second telescope to slot 1.
		Play.Restart("--scene GameScene");
		Assert.False(Game.Btn_Get_Telescope_00.activeSelf);
		Assert.Equal("Item_Telescope_00", Play.Slot(0));
		Assert.Equal(1, Game.hintManager.getHintCt());
		Play.Do("GameManager Btn_R03_Get_Telescope_00");
		Assert.Null(Play.Slot(1));
	}

	[Fact]
	public void G5_Inventory() {
		Play.NewGame();
		// Five pick-ups fill the five slots in the order they are picked up. Play.Slots reads the
		// sprite name on each slot button, which is null for an empty slot.
		Play.Do("GameManager Btn_R03_Get_Telescope_00; GameManager Btn_R02_Get_Statue00_00; GameManager Btn_R03_Get_Statue01_00;" +
			"GameManager Btn_R00_Get_RedGear_00; GameManager Btn_R04_Get_Lightbulb_00");
		Assert.Equal(new[] { "Item_Telescope_00", "Item_Statue00_00", "Item_Statue01_00", "Item_RedGear_00", "Item_Lightbulb_00" }, Play.Slots);
		var items = Play.Get<ItemManager>();
		// Reads the alpha of a slot button's image. The selected slot shows 1 and the others 0.4.
		float Shade(int slot) => items.ItemListButton[slot].GetComponent<Image>().color.a;

		Play.Do("ItemManager pushItemBtn01; ItemManager pushItemBtn00");
		Assert.Equal("Item_Telescope_00", items.getSelectItemName());
		Assert.Equal(1f, Shade(0));
		Assert.Equal(0.4f, Shade(1));
		// Pushing the already selected slot opens the item panel with that item's target panel and
		// text. Pushing it again closes the panel and empties the text.
		Play.Do("ItemManager pushItemBtn00");
		Assert.True(items.ItemPanel.activeSelf);
		Assert.True(items.ItemTargetPanel.Single(p => p.name == "Item_Telescope_00").activeSelf);
		Assert.Equal("望遠鏡だ。", Play.Text(items.Text));
		Play.Do("ItemManager pushItemBtn00");
		Assert.False(items.ItemPanel.activeSelf);
		Assert.Equal("", Play.Text(items.Text));

		// Slot 3 holds the red gear. Using it on the red door's 01 button empties the slot. After
		// a restart the lightbulb has moved up into slot 3 and slot 4 is empty.
		Play.Do("ItemManager pushItemBtn03; GameManager Btn_R01_RedDoor00_01");
		Assert.Null(Play.Slot(3));
		Play.Restart("--scene GameScene");
		Assert.Equal(new[] { "Item_Telescope_00", "Item_Statue00_00", "Item_Statue01_00", "Item_Lightbulb_00", null }, Play.Slots);
	}

	[Fact]
	public void G6_UsingAndCombining() {
		Play.Fresh();
		Play.Items("Item_Statue00_00", "Item_Statue01_00", "Item_Goggles_00", "Item_Wrench_00", "Item_Telescope_00");
		Play.Start("--scene GameScene");
		// Each step pushes one slot twice to open its item panel, selects a second slot, presses
		// the panel's item button and closes the panel. The result goes to the first empty slot
		// once the used items have left.
		Play.Do("ItemManager pushItemBtn00 *2; ItemManager pushItemBtn01; GameManager Btn_Item_Statue00; ItemManager pushCloseBtn");
		Assert.Equal(new[] { "Item_StatueAll_00", null, "Item_Goggles_00", "Item_Wrench_00", "Item_Telescope_00" }, Play.Slots);
		Play.Do("ItemManager pushItemBtn02 *2; ItemManager pushItemBtn03; GameManager Btn_Item_Goggles_00; ItemManager pushCloseBtn");
		// Goggles and wrench give the first key part in slot 1. The wrench stays, and it is used
		// in the next step with the telescope.
		Assert.Equal(new[] { "Item_StatueAll_00", "Item_KeyParts00_00", null, "Item_Wrench_00", "Item_Telescope_00" }, Play.Slots);
		Play.Do("ItemManager pushItemBtn04 *2; ItemManager pushItemBtn03; GameManager Btn_Item_Telescope_00; ItemManager pushCloseBtn");
		Assert.Equal(new[] { "Item_StatueAll_00", "Item_KeyParts00_00", "Item_KeyParts01_00", null, null }, Play.Slots);
		Play.Do("ItemManager pushItemBtn01 *2; ItemManager pushItemBtn02; GameManager Btn_Item_KeyParts00_00; ItemManager pushCloseBtn");
		Assert.Equal(new[] { "Item_StatueAll_00", "Item_SmallKey_00", null, null, null }, Play.Slots);
		// After these four combines the hint count reads 17.
		Assert.Equal(17, Game.hintManager.getHintCt());

		Play.Do("ItemManager pushItemBtn01");
		// With the small key selected, door 00 only plays the refusal sound and the key stays in
		// slot 1.
		Assert.Contains("[sound] donotOpenDoorAudio", Play.Do("GameManager Btn_R00_Door00_01"));
		Assert.Equal("Item_SmallKey_00", Play.Slot(1));
	}

	// Each puzzle from its view: what is saved before, what is typed, the flag it saves and the
	// view it opens.
	[Theory]
	[InlineData("", "turnL *2; Btn_R02_TV00_00; Btn_R02_Drawer00_00; Btn_R02_Drawer00Alpha 0 *3; Btn_R02_Drawer00Alpha 1 *5;" +
		"Btn_R02_Drawer00Alpha 2 *4; Btn_R02_Drawer00Alpha 3", "checkDrawer00", "floor02Zoom02[1]")]
	[InlineData("", "turnL; Btn_R03_Lever00_00; Btn_R03_Lever 1; Btn_R03_Lever 3; Btn_R03_Lever 2; Btn_R03_Lever 0", "isLever", "floor03Zoom01[1]")]
	[InlineData("Item_StatueAll_00", "Btn_R00_Statue00_00; pushItemBtn00; Btn_R00_Statue00_01; Btn_R00_Statue 0; Btn_R00_Statue 1;" +
		"Btn_R00_Statue 0; Btn_R00_Statue 3", "isStatueOK", "floor00Zoom02[0]")]
	[InlineData("Item_RedGear_00", "turnR; Btn_R01_RedDoor00_00; pushItemBtn00; Btn_R01_RedDoor00_01; Btn_R01_RedDoor 2; Btn_R01_RedDoor 0 *2;" +
		"Btn_R01_RedDoor 1; Btn_R01_RedDoor 2; Btn_R01_RedDoor 0 *3; Btn_R01_RedDoor 1; Btn_R01_RedDoor 2; Btn_R01_RedDoor 0; Btn_R01_RedDoor 2",
		"checkRedDoor", "floor01Zoom02[0]")]
	[InlineData("", "Btn_R04_Cabinet00_00; Btn_R04_Cabinet00 0; Btn_R04_Cabinet00 1; Btn_R04_Cabinet00 2; Btn_R04_Cabinet00 1;" +
		"Btn_R04_Cabinet00 2; Btn_R04_Cabinet00 0", "checkCabinet", "floor04Zoom01[0]")]
	[InlineData("Item_Lightbulb_00", "turnR; Btn_R01_Light00_00; pushItemBtn00; Btn_R01_Light00_01", "setLightbulb", "floor01Zoom01[0]")]
	[InlineData("Item_BlueGear_00", "turnL *2; Btn_R02_BlueDoor00_00; pushItemBtn00; Btn_R02_BlueDoor00_01; Btn_R02_BlueDoorNum00 0 *6;" +
		"Btn_R02_BlueDoorNum00 1 *6; Btn_R02_BlueDoorNum00 2 *4; Btn_R02_BlueDoorNum00 3 *5", "checkBDoor", "floor02Zoom02[0]")]
	[InlineData("Item_Knife_00", "Btn_R04_Sofa00_00; pushItemBtn00; Btn_R04_Sofa00_01; Btn_R04_BlueBtn 0; Btn_R04_BlueBtn 2; Btn_R04_BlueBtn 3;" +
		"Btn_R04_BlueBtn 4; Btn_R04_BlueBtn 8; Btn_R04_BlueBtn 10; Btn_R04_BlueBtn 11", "checkBBtn", "floor04Zoom02[0]")]
	[InlineData("Item_GreenGear_00", "turnL; Btn_R03_GreenDoor00_00; pushItemBtn00; Btn_R03_GreenDoor00_01; Btn_R03_GDoor 1; Btn_R03_GDoor 2;" +
		"Btn_R03_GDoor 3; Btn_R03_GDoor 2; Btn_R03_GDoor 1 *2; Btn_R03_GDoor 0 *2", "checkGDoor", "floor03Zoom02[0]")]
	[InlineData("Item_Bone_00", "Btn_R00_Dog00_00; pushItemBtn00; Btn_R00_Dog00_01", "Item_Goggles_00", "floor00Zoom01[0]")]
	[InlineData("", "Btn_R06_Clock00_00; Btn_R06_ClockHand 0 *6; Btn_R06_ClockHand 1 *3", "isOkClock", "floor06Zoom01[0]")]
	[InlineData("Item_Button_00", "Btn_R05_Meter00_00; pushItemBtn00; Btn_R05_Meter00_01; Btn_R05_MeterSwitch 0 *3; Btn_R05_MeterSwitch 1 *4;" +
		"Btn_R05_MeterSwitch 2; Btn_R05_MeterSwitch 3 *4", "checkMeter", "floor05Zoom02[0]")]
	[InlineData("Item_Compass_00", "turnL *2; Btn_R02_TV00_00; Btn_R02_KeyBox00_00; pushItemBtn00; Btn_R02_SetCompass; Btn_R02_KeyBoxAlpha 0 *5;" +
		"Btn_R02_KeyBoxAlpha 1 *2; Btn_R02_KeyBoxAlpha 3 *3; Btn_R02_KeyBoxAlpha 4 *4; Btn_R02_KeyBoxAlpha 5 *2", "checkKeyBox", "floor02Zoom04[0]")]
	[InlineData("Item_SmallKey_00", "turnL *2; Btn_R02_TV00_00; Btn_R02_Drawer01_00; pushItemBtn00; Btn_R02_Drawer01_01", "setSmallKey", "floor02Zoom02[2]")]
	public void G7_Puzzles(string item, string commands, string flag, string view) {
		Play.Fresh();
		Play.Items(item);
		// checkMeter is saved as 1 only for the key-box case and as 0 for all the others, so the
		// key-box puzzle starts with the meter already solved.
		PlayerPrefs.SetInt("checkMeter", flag == "checkKeyBox" ? 1 : 0);
		Play.Start("--scene GameScene");
		// Commands are written without their target. Any command naming pushItemBtn goes to
		// ItemManager and the rest to GameManager, so pushItemBtn00 selects the one saved item
		// before the puzzle's use button.
		Play.Do(string.Join(";", commands.Split(';').Select(c => (c.Contains("pushItemBtn") ? "ItemManager " : "GameManager ") + c.Trim())));
		Assert.Equal(1, PlayerPrefs.GetInt(flag));
		// view is a GameObject name, bracketed index included, looked up with GameObject.Find. Its
		// CanvasGroup must be fully shown.
		Assert.Equal(1f, Play.Alpha(GameObject.Find(view)));
		// A used item no longer appears in any slot. Cases with no saved item skip this check.
		if (item != "") Assert.DoesNotContain(item, Play.Slots);
	}

	[Fact]
	public void G7_GlobeBlinksTheCabinetOrder() {
		Play.NewGame();
		Play.Do("GameManager turnR");
		// Click runs no frames, so the loop below drives the blinking one frame at a time over a
		// 400-frame window.
		Play.Click("GameManager", "Btn_R01_Globe00_00");
		var lit = new List<int>();
		for (int frame = 0; frame < 400; frame++) {
			Engine.Frame();
			int bulb = System.Array.FindIndex(Game.Image_Globe, b => Play.Alpha(b) == 1f);
			// A bulb index is added only when a different bulb becomes the fully lit one, so a
			// bulb lit over many frames counts once. The expected 0 1 2 1 2 0 is the cabinet
			// lock's answer in RuleTests.
			if (bulb >= 0 && (lit.Count == 0 || lit.Last() != bulb)) lit.Add(bulb);
		}
		Assert.Equal(new[] { 0, 1, 2, 1, 2, 0 }, lit);
	}

	[Fact]
	public void G7_CompassOnTheGems() {
		Play.Fresh();
		Play.Items("Item_Compass_00");
		Play.Start("--scene GameScene");
		Play.Do("ItemManager pushItemBtn00");
		var gems = new[] { "Btn_R00_YellowGem", "Btn_R04_RedGem", "Btn_R05_BlueGem", "Btn_R06_GreenGem" };
		var movies = new[] { Game.Movie_Compass00_01, Game.Movie_Compass01_01, Game.Movie_Compass02_01, Game.Movie_Compass03_01 };
		// For each gem, 2.5 s after the click the matching movie is fully shown. After
		// Engine.Settle it has faded to 0 and the movie panel is hidden. None of the four uses up
		// the compass.
		for (int i = 0; i < 4; i++) {
			Play.Click("GameManager", gems[i]);
			Engine.Run(2.5f);
			Assert.Equal(1f, Play.Alpha(movies[i]));
			Engine.Settle();
			Assert.Equal(0f, Play.Alpha(movies[i]));
			Assert.False(Game.Movie_Panel.activeSelf);
		}
		Assert.Equal("Item_Compass_00", Play.Slot(0));
	}

	[Fact]
	public void G8_Escape() {
		Play.Fresh();
		Play.Items("Item_LastKey_00");
		Play.Start("--scene GameScene");
		Play.Do("GameManager Btn_R00_Door00_00; ItemManager pushItemBtn00");
		// Using the last key on door 00 plays the key and door sounds, loads CreditScene and saves
		// HappyEnd. TitleTests uses HappyEnd to show the ending select button.
		var output = Play.Do("GameManager Btn_R00_Door00_01");
		Assert.Contains("[sound] KeyOpen", output);
		Assert.Contains("[sound] openDoorAudio", output);
		Assert.Equal("CreditScene", Play.Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("HappyEnd"));
	}

	[Fact]
	public void G9_Menu() {
		Play.NewGame("--lang ja");
		Play.Do("GameManager turnR *2");
		var open = Play.Do("GameManager menuOpen");
		Assert.True(Menu.menuCanvas.activeSelf);
		// ad1 and ad3 are statics that Play.Start resets to 0. They are read here, after the
		// commands ran, so the ids are the ones this run assigned.
		Assert.Contains($"[ad] frame {GameManager.ad1} hidden", open);
		Assert.Matches($@"\[ad\] frame {GameManager.ad3} made .* and shown", open);

		// The volume canvas hides ad3's frame while it is open, and the slider value is saved to
		// SEVol. EndsWith makes showing the frame again the last thing closing prints.
		var volume = Play.Do("MenuObject openVolCanvas; slide slider 0.3; MenuObject closeVolCanvas");
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("SEVol"));
		Assert.False(Menu.volumeCanvas.activeSelf);
		Assert.Contains($"[ad] frame {GameManager.ad3} hidden", volume);
		Assert.EndsWith($"[ad] frame {GameManager.ad3} shown\n", volume);

		var close = Play.Do("GameManager menuClose");
		Assert.False(Menu.menuCanvas.activeSelf);
		Assert.Contains($"[ad] frame {GameManager.ad3} hidden", close);
		Assert.Contains($"[ad] frame {GameManager.ad1} shown", close);

		// closeBtn shuts the menu as menuClose does. A new game is started between the two scene
		// buttons because goSelectBtn leaves the game scene.
		Play.Do("GameManager menuOpen; MenuObject closeBtn");
		Assert.False(Menu.menuCanvas.activeSelf);
		Play.Do("MenuObject goSelectBtn");
		Assert.Equal("SelectScene", Play.Scene);
		Play.NewGame();
		Play.Do("MenuObject goTitleBtn");
		Assert.Equal("TitleScene", Play.Scene);
	}

	[Fact]
	public void G10_Hints() {
		Play.NewGame("--lang ja");
		// hintBtn only opens the confirmation. HintYesBtn hides the banner, runs the reward movie,
		// which prints AdClose here, and shows the first step's hint.
		Play.Do("GameManager menuOpen; MenuObject hintBtn");
		Assert.True(Menu.HintConfirm.activeSelf);
		var shown = Play.Do("MenuObject HintYesBtn");
		Assert.Contains("[ad] banner hidden", shown);
		Assert.Contains("[ad] reward movie AdClose", shown);
		Assert.True(Menu.hintCanvas.activeSelf);
		Assert.Equal("何か使えるものはないか探してみよう。", Play.Text(Menu.HintText));
		Assert.Contains("[ad] banner shown", Play.Do("MenuObject hintCloseBtn"));
		Assert.False(Menu.hintCanvas.activeSelf);

		// With the hint count at 1 after the telescope pick-up, AnswerBtn shows that step's
		// answer. HintNoBtn then closes the confirmation without opening the hint canvas.
		Play.Do("GameManager Btn_R03_Get_Telescope_00; MenuObject hintBtn; MenuObject AnswerBtn");
		Assert.StartsWith("蝶の名前は「MORPHO」", Play.Text(Menu.HintText));
		Play.Do("MenuObject hintCloseBtn; MenuObject hintBtn; MenuObject HintNoBtn");
		Assert.False(Menu.HintConfirm.activeSelf);
		Assert.False(Menu.hintCanvas.activeSelf);
	}

	[Fact]
	public void G11_AdFramesFollowTheScreen() {
		Play.NewGame("--lang ja");
		// Two right turns make and show ad1's frame. Zooming into the TV swaps it for ad2's, and
		// zoomDown swaps back.
		Assert.Matches($@"\[ad\] frame {GameManager.ad1} made .* and shown", Play.Do("GameManager turnR *2"));
		var tv = Play.Do("GameManager Btn_R02_TV00_00");
		Assert.Contains($"[ad] frame {GameManager.ad1} hidden", tv);
		Assert.Matches($@"\[ad\] frame {GameManager.ad2} made .* and shown", tv);
		var back = Play.Do("GameManager zoomDown");
		Assert.Contains($"[ad] frame {GameManager.ad2} hidden", back);
		Assert.Contains($"[ad] frame {GameManager.ad1} shown", back);

		Play.Do("GameManager Btn_R03_Get_Telescope_00");
		// Two pushes select and then open the telescope's panel, which hides ad1's frame. A third
		// push closes the panel and shows the frame again.
		Assert.Contains($"[ad] frame {GameManager.ad1} hidden", Play.Do("ItemManager pushItemBtn00 *2"));
		Assert.Contains($"[ad] frame {GameManager.ad1} shown", Play.Do("ItemManager pushItemBtn00"));
		Assert.Contains($"[ad] frame {GameManager.ad1} hidden", Play.Do("GameManager turnR"));
	}

	[Fact]
	public void G12_Share() {
		Play.NewGame();
		// OnPushShare prints the screenshot path inside the run's save folder.
		Assert.Contains("[share] text: 脱出ゲーム", Play.Do("MenuObject shareBtn"));
		Assert.Contains($"picture: {Application.persistentDataPath}/screenShot.png", Play.Do("ShareSystem OnPushShare"));
	}

	[Theory]
	[InlineData("Android", "[open] market://details?id=")]
	[InlineData("IPhonePlayer", "[open] https://itunes.apple.com/")]
	[InlineData("WindowsPlayer", null)]
	public void G13_Review(string platform, string opens) {
		// The review button is pressed from the game menu and from the credits scene. Both play
		// the decision sound, and of these three platforms only Android and iPhone print an [open]
		// line.
		Play.NewGame("--platform " + platform);
		var menu = Play.Do("MenuObject goReviewBtn");
		Play.Start("--scene CreditScene --platform " + platform);
		var credits = Play.Do("ReviewBtnObject goReviewBtn");
		foreach (var output in new[] { menu, credits }) {
			Assert.Contains("[sound] decisionAudio", output);
			Assert.Equal(opens != null, output.Contains("[open]"));
			if (opens != null) Assert.Contains(opens, output);
		}
	}

	[Fact]
	public void G14_MemoryWarning() {
		Play.NewGame();
		// The warning level given as the argument appears at the end of the first line, followed
		// by two fixed lines. The whole output is compared exactly.
		Assert.Equal("メモリやばいってよ:low\nGCするよ\n使ってなさそうなアセットを開放するよ\n", Play.Do("MemoryWarningReciever DidReceiveMemoryWarning low"));
	}

	[Fact]
	public void G15_Sound() {
		Play.NewGame("--lang ja");
		var sound = Play.Get<SoundManager>();
		// Every public method whose name starts with Play is invoked by reflection with no
		// arguments. Each must print its clip's name, and no two may set the same clip.
		var plays = typeof(SoundManager).GetMethods().Where(m => m.Name.StartsWith("Play")).ToArray();
		var clips = plays.Select(m => {
			var printed = Play.Printed(() => m.Invoke(sound, null));
			Assert.Equal($"[sound] {sound.audioSource.clip.name}\n", printed);
			return sound.audioSource.clip;
		}).ToList();
		Assert.Equal(plays.Length, clips.Distinct().Count());

		// HintYesBtn is clicked with no frames after it. One second later the music is stopped,
		// and it is playing again once Engine.Settle has run the rest.
		Play.Do("GameManager menuOpen; MenuObject hintBtn");
		Play.Click("MenuObject", "HintYesBtn");
		Engine.Run(1f);
		Assert.False(sound.bgmSource.isPlaying);
		Engine.Settle();
		Assert.True(sound.bgmSource.isPlaying);
	}
}
