/*
 * Checks the puzzle rules directly by pressing puzzle buttons with index arguments, then reading
 * sprites, markers, positions and saved flags. Dials are checked for wrap-around and for needing
 * the whole answer. Sequence locks are checked for what a wrong press does, and the statue puzzle
 * for how its swaps track slots. Turning is checked for refusing a second move while one runs,
 * hints for language and the last step, the inventory for its five slots, and the reward ad for
 * offline and failed outcomes.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules the jobs rest on: dials, sequence locks, the statue map, the move lock, the hint
// tables, the inventory and the reward ad's other outcomes.
public class RuleTests {
	static GameManager Game => Play.Get<GameManager>();

	[Fact]
	public void Dials_wrap_and_open_only_on_the_whole_answer() {
		Play.NewGame();
		// Seven presses on the drawer's dial 0, ten on the blue door's and six on the key box's
		// each bring that dial back to sprite 0.
		Play.Do("GameManager Btn_R02_Drawer00Alpha 0 *7; GameManager Btn_R02_BlueDoorNum00 0 *10; GameManager Btn_R02_KeyBoxAlpha 0 *6");
		Assert.Same(Game.Sp_Drawer00_Num[0], Game.Image_Drawer00Alpha[0].GetComponent<Image>().sprite);
		Assert.Same(Game.Sp_BDoor00_Num[0], Game.Image_BlueDoorNum[0].GetComponent<Image>().sprite);
		Assert.Same(Game.Sp_KeyBox_Alpha[0], Game.Image_KeyBoxAlpha[0].GetComponent<Image>().sprite);

		// Dials 0, 1 and 2 now read as in G7_Puzzles, but dial 3 is at two presses, so the flag
		// stays 0. Six more make eight presses, which must read as the single press in G7_Puzzles
		// for the drawer to open.
		Play.Do("GameManager Btn_R02_Drawer00Alpha 3 *2; GameManager Btn_R02_Drawer00Alpha 0 *3; GameManager Btn_R02_Drawer00Alpha 1 *5;" +
			"GameManager Btn_R02_Drawer00Alpha 2 *4");
		Assert.Equal(0, PlayerPrefs.GetInt("checkDrawer00"));
		Play.Do("GameManager Btn_R02_Drawer00Alpha 3 *6");
		Assert.Equal(1, PlayerPrefs.GetInt("checkDrawer00"));
	}

	[Theory]
	[InlineData("Btn_R01_RedDoor", "2 0 0 1 2 0 0 0 1 2 0 2", "imgNumObj", "checkRedDoor")]
	[InlineData("Btn_R04_Cabinet00", "0 1 2 1 2 0", "imgNumObjCabinet", "checkCabinet")]
	[InlineData("Btn_R03_GDoor", "1 2 3 2 1 1 0 0", "imgNumObjGreen", "checkGDoor")]
	public void A_sequence_lock_with_a_miss_takes_every_press_then_locks_and_resets(string press, string answer, string markers, string flag) {
		Play.NewGame();
		// markers names a public GameManager field holding the lit markers. It is read by
		// reflection so each lock runs through the same code.
		var lit = (GameObject[])typeof(GameManager).GetField(markers).GetValue(Game);
		var keys = answer.Split(' ').Select(int.Parse).ToArray();
		// A wrong first key, 3, followed by the rest of the answer still lights every marker and
		// sets no flag. The next press prints nothing, and Engine.Settle then clears the markers
		// so the full answer can open the lock.
		Play.Click("GameManager", press, 3);
		foreach (var key in keys.Skip(1)) Play.Click("GameManager", press, key);
		Assert.All(lit, marker => Assert.True(marker.activeSelf));
		Assert.Equal(0, PlayerPrefs.GetInt(flag));
		Assert.Equal("", Play.Click("GameManager", press, keys[0]));

		Engine.Settle();
		Assert.All(lit, marker => Assert.False(marker.activeSelf));
		Play.Do(string.Join(";", keys.Select(key => $"GameManager {press} {key}")));
		Assert.Equal(1, PlayerPrefs.GetInt(flag));
	}

	[Fact]
	public void The_statue_swap_keeps_its_slot_map() {
		Play.NewGame();
		var statues = Game.StatueArray;
		// The statues are placed at x 0, 100, 200 and 300 and the raise target at y 50, so each
		// move can be read from positions.
		for (int i = 0; i < 4; i++) statues[i].transform.position = new Vector3(i * 100, 0, 0);
		Game.upTarPosObj.transform.position = new Vector3(0, 50, 0);
		Play.Do("GameManager Btn_R00_Statue 0");
		Assert.Equal(50f, statues[0].transform.position.y);
		// Pressing a second button swaps the x of the two statues and lowers the raised one back
		// to y 0.
		Play.Do("GameManager Btn_R00_Statue 1");
		Assert.Equal(new[] { 100f, 0f }, new[] { statues[0].transform.position.x, statues[1].transform.position.x });
		Assert.Equal(0f, statues[0].transform.position.y);
		// Buttons address slots, not statues. After the swap, button 0 moves statue 1, now in slot
		// 0, so two presses raise and lower it. Swapping slots 0 and 3 then gives x 100, 300, 200,
		// 0 and the solved flag.
		Play.Do("GameManager Btn_R00_Statue 0 *2");
		Assert.Equal(0f, statues[1].transform.position.y);
		Play.Do("GameManager Btn_R00_Statue 0; GameManager Btn_R00_Statue 3");
		Assert.Equal(new[] { 100f, 300f, 200f, 0f }, statues.Select(s => s.transform.position.x));
		Assert.Equal(1, PlayerPrefs.GetInt("isStatueOK"));
	}

	[Fact]
	public void A_second_move_is_refused_while_one_runs() {
		Play.NewGame();
		// Click runs no frames, so the second turn and the zoom arrive while the first turn is
		// still moving. Only one turn takes effect and the zoom view stays at alpha 0.
		Play.Click("GameManager", "turnR");
		Play.Click("GameManager", "turnR");
		Play.Click("GameManager", "pushZoom00Btn", 0);
		Engine.Settle();
		Assert.Equal(new[] { false, true, false, false }, Game.roomObjects.Select(r => r.activeSelf));
		Assert.Equal(0f, Play.Alpha(Game.floor01Zoom00[0]));
	}

	[Theory]
	[InlineData("ja", 0, "何か使えるものはないか探してみよう。", "窓のそばに望遠鏡があるので、手に入れよう。")]
	[InlineData("en", 0, "Let's see if anything can be used.", "There is a telescope near the window, so let's get it")]
	[InlineData("ja", 22, "もう何もないみたい。早く部屋を出よう。", "もう何もないみたい。早く部屋を出よう。")]
	[InlineData("en", 22, "It looks like nothing anymore. Let 's leave the room soon.", "It looks like nothing anymore. Let 's leave the room soon.")]
	public void Hints_follow_the_language_and_close_past_the_last_step(string lang, int step, string hint, string answer) {
		Play.Fresh();
		// HintCt picks the hint step. At step 22 the hint and the answer are the same closing line
		// in each language.
		PlayerPrefs.SetInt("HintCt", step);
		Play.Start("--scene GameScene --lang " + lang);
		var menu = Play.Get<SocialConnector.MenuObject>();
		Play.Do("MenuObject hintBtn; MenuObject HintYesBtn");
		Assert.Equal(hint, Play.Text(menu.HintText));
		Play.Do("MenuObject hintCloseBtn; MenuObject hintBtn; MenuObject AnswerBtn");
		Assert.Equal(answer, Play.Text(menu.HintText));
	}

	[Fact]
	public void The_inventory_refuses_a_sixth_item_ignores_unknown_names_and_clears_a_used_selection() {
		Play.Fresh();
		var saved = new[] { "Item_Telescope_00", "Item_Statue00_00", "Item_Statue01_00", "Item_RedGear_00", "Item_Lightbulb_00" };
		Play.Items(saved);
		Play.Start("--scene GameScene");
		// With all five slots full, picking up the knife leaves them as saved, and deleting a name
		// not held changes nothing.
		Play.Do("GameManager Btn_R05_Get_Knife_00");
		Assert.Equal(saved, Play.Slots);
		Play.Get<ItemManager>().delItemList("Item_Unknown_00");
		Assert.Equal(saved, Play.Slots);

		// Using the selected red gear empties its slot and resets the selection to an empty name.
		Play.Do("ItemManager pushItemBtn03; GameManager Btn_R01_RedDoor00_01");
		Assert.Null(Play.Slot(3));
		Assert.Equal("", Play.Get<ItemManager>().getSelectItemName());
	}

	// The English answers give the orders the Japanese ones do.
	[Theory]
	[InlineData(4, "\"upper left, both hands up, upper right, both hands down\"")]
	[InlineData(6, "\"top, left, right, left, right, top\"")]
	[InlineData(12, "\"◯ △ ◯ □ □ △ △ △ □\" in order, \"left, down, right, down, left, left, up, up\"")]
	public void English_answers_match_the_puzzles(int step, string order) {
		Play.Fresh();
		PlayerPrefs.SetInt("HintCt", step);
		Play.Start("--scene GameScene --lang en");
		// AnswerBtn is pressed without HintYesBtn. The English answer for the saved step must
		// contain the quoted order.
		Play.Do("MenuObject hintBtn; MenuObject AnswerBtn");
		Assert.Contains(order, Play.Text(Play.Get<SocialConnector.MenuObject>().HintText));
	}

	[Fact]
	public void The_reward_ad_offline_or_failed_still_answers() {
		// With --offline, the confirmation prints no reward movie line and the hint canvas shows a
		// fixed message in place of the hint.
		Play.NewGame("--lang ja --offline");
		var menu = Play.Get<SocialConnector.MenuObject>();
		var offline = Play.Do("MenuObject hintBtn; MenuObject HintYesBtn");
		Assert.DoesNotContain("reward movie", offline);
		Assert.StartsWith("ヒントもしくは答えを見る場合は、インターネットに接続されている必要があります。", Play.Text(menu.HintText));

		// The network is then reported as reachable, and each failure status is sent to Moviepop's
		// reward callback by hand.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		foreach (var status in new[] { AdfurikunMovieRewardUtility.ADF_MovieStatus.FailedPlaying, AdfurikunMovieRewardUtility.ADF_MovieStatus.NotPrepared }) {
			// The canvas is hidden first, so each pass shows that the callback itself reopens it
			// with the first hint, shows the interstitial and restarts the music.
			menu.hintCanvas.SetActive(false);
			Play.Click("Moviepop", "PushAdsense");
			var shown = Play.Printed(() => GameObject.Find("Moviepop").SendMessage("MovieRewardCallback", new ArrayList { (int)status, "", "" }));
			Assert.Contains("[ad] interstitial shown", shown);
			Assert.True(menu.hintCanvas.activeSelf);
			Assert.Equal("何か使えるものはないか探してみよう。", Play.Text(menu.HintText));
			Assert.True(SoundManager.Instance.bgmSource.isPlaying);
		}
	}
}
