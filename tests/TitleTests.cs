/*
 * Checks the title scene's buttons, the fade and loading scenes, the credits and a few small
 * scripts, each on a fresh save folder. Save state that changes the title, such as HappyEnd or a
 * saved item flag, is set on PlayerPrefs and carried into a later run with Play.Restart.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The title, the scene changes, the credits and the small scripts (T1 to T7, F1, F2, C1, M1 to M3).
public class TitleTests {
	[Fact]
	public void T1_TitleOpens() {
		Play.Fresh();
		Play.Start();
		// Title start-up sets 30 frames per second with vsync off. The ending select button stays
		// hidden until a run finds HappyEnd saved.
		Assert.Equal(30, Application.targetFrameRate);
		Assert.Equal(0, QualitySettings.vSyncCount);
		Assert.False(Play.Get<TitleManager>().EndingSelectButton.activeSelf);
		PlayerPrefs.SetInt("HappyEnd", 1);
		Play.Restart();
		Assert.True(Play.Get<TitleManager>().EndingSelectButton.activeSelf);
	}

	[Fact]
	public void T2_NewGame() {
		Play.Fresh();
		Play.Start();
		Play.Do("TitleManager startBtn");
		Assert.Equal("GameScene", Play.Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("start"));

		// With an item flag saved, startBtn stays on the title and opens a confirmation. NoBtn
		// closes it, and confirming starts over with saveDestroy set to 1 and the item flag reset
		// to 0.
		PlayerPrefs.SetInt("Item_Telescope_00", 1);
		Play.Restart();
		Play.Do("TitleManager startBtn");
		var title = Play.Get<TitleManager>();
		Assert.Equal("TitleScene", Play.Scene);
		Assert.True(title.ConfirmCanvas.activeSelf);
		Play.Do("TitleManager NoBtn");
		Assert.False(title.ConfirmCanvas.activeSelf);

		Play.Do("TitleManager startBtn; TitleManager cofirmStartBtn");
		Assert.Equal("GameScene", Play.Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("saveDestroy"));
		Assert.Equal(0, PlayerPrefs.GetInt("Item_Telescope_00"));
	}

	[Fact]
	public void T3_Continue() {
		Play.Fresh();
		PlayerPrefs.SetInt("start", 1);
		Play.Items("Item_Telescope_00");
		Play.Start();
		// With start saved, selectBtn loads the game, keeps saveDestroy at 0 and restores the
		// saved item to slot 0.
		Play.Do("TitleManager selectBtn");
		Assert.Equal("GameScene", Play.Scene);
		Assert.Equal(0, PlayerPrefs.GetInt("saveDestroy"));
		Assert.Equal("Item_Telescope_00", Play.Slot(0));
	}

	[Fact]
	public void T4_EndingSelect() {
		Play.Fresh();
		Play.Start();
		Play.Do("TitleManager selectEndBtn");
		Assert.Equal("CreditScene", Play.Scene);
	}

	[Fact]
	public void T5_Volume() {
		Play.Fresh();
		Play.Start();
		var sound = Play.Get<SoundManager>();
		// Both sources start at 0.5. slider sets the effects source and BgmSlider the music
		// source, and after a restart the volumes and the slider position come back.
		Assert.Equal(0.5f, sound.audioSource.volume);
		Assert.Equal(0.5f, sound.bgmSource.volume);
		Play.Do("TitleManager openVolCanvas");
		Assert.True(Play.Get<TitleManager>().volumeCanvas.activeSelf);
		Play.Do("slide slider 0.2; slide BgmSlider 0.7; TitleManager closeVolCanvas");
		Assert.False(Play.Get<TitleManager>().volumeCanvas.activeSelf);
		Assert.Equal(0.2f, sound.audioSource.volume);
		Assert.Equal(0.7f, sound.bgmSource.volume);

		Play.Restart();
		sound = Play.Get<SoundManager>();
		Assert.Equal(0.2f, sound.slider.value);
		Assert.Equal(0.2f, sound.audioSource.volume);
		Assert.Equal(0.7f, sound.bgmSource.volume);
	}

	[Theory]
	[InlineData("Android", true)]
	[InlineData("IPhonePlayer", true)]
	[InlineData("WindowsPlayer", false)]
	public void T6_OtherApps(string platform, bool opens) {
		Play.Fresh();
		Play.Start("--platform " + platform);
		// goOtherApp is pressed from the title and from the credits. Both play the decision sound,
		// and of these platforms only Android and iPhone print the open line.
		var title = Play.Do("TitleManager goOtherApp");
		Play.Start("--scene CreditScene --platform " + platform);
		var credits = Play.Do("TitleBackBtnObject goOtherApp");
		foreach (var output in new[] { title, credits }) {
			Assert.Contains("[sound] decisionAudio", output);
			Assert.Equal(opens, output.Contains("[open] http://store.example/?page_id=1775"));
		}
	}

	[Fact]
	public void T7_NextScene() {
		Play.Fresh();
		Play.Start();
		Play.Do("TitleManager NextScene");
		Assert.Equal("GameScene", Play.Scene);
	}

	[Fact]
	public void F1_FadeManager() {
		Play.Fresh();
		Play.Start();
		Play.Click("FadeSample", "FadeScene");
		var overlay = FadeManager.Instance.GetComponent<CanvasGroup>();
		// Halfway through, the overlay alpha is near 0.5. At 0.95 s the title is still active, and
		// by 1.05 s Scene1 is loaded with the overlay nearly opaque. Settle fades it to 0, and the
		// same CanvasGroup stays on FadeManager.Instance across the load.
		Engine.Run(0.5f);
		Assert.InRange(overlay.alpha, 0.4f, 0.6f);
		Engine.Run(0.45f);
		Assert.Equal("TitleScene", Play.Scene);
		Engine.Run(0.1f);
		Assert.Equal("Scene1", Play.Scene);
		Assert.InRange(overlay.alpha, 0.9f, 1f);
		Engine.Settle();
		Assert.Equal(0f, overlay.alpha);
		Assert.Same(overlay, FadeManager.Instance.GetComponent<CanvasGroup>());
	}

	[Fact]
	public void F2_LoadingScreen() {
		Play.Fresh();
		Play.Start();
		SceneManager.LoadScene("LoadScene");
		var slider = Play.Get<LoadScene>().slider;
		var seen = new List<float>();
		// Frames are stepped until GameScene is active, with a cap of 100. The slider values must
		// never decrease, must end at 0.9 and must take more than two distinct values.
		while (Play.Scene != "GameScene" && seen.Count < 100) {
			Engine.Frame();
			seen.Add(slider.value);
		}
		Assert.Equal("GameScene", Play.Scene);
		Assert.Equal(seen.OrderBy(v => v), seen);
		Assert.Equal(0.9f, seen.Last(), 3);
		Assert.True(seen.Distinct().Count() > 2);
	}

	[Fact]
	public void C1_Credits() {
		Play.Fresh();
		Play.Start("--scene CreditScene");
		Play.Click("TitleBackBtnObject", "pushTitleBackBtn");
		// After 1.5 s the credits scene is still active, and the title is only reached once Settle
		// finishes the return.
		Engine.Run(1.5f);
		Assert.Equal("CreditScene", Play.Scene);
		Engine.Settle();
		Assert.Equal("TitleScene", Play.Scene);
	}

	[Fact]
	public void M1_MysteryManager() {
		Play.NewGame();
		// Each check needs the exact item name: a different case or a trailing space fails, and
		// each zoom accepts only its own item.
		Assert.Equal("True", Play.Do("MysteryManager isZoom_Door_00 Item_DoorKey_00").Trim());
		Assert.Equal("True", Play.Do("MysteryManager isZoom_Machine_00_Shine Item_Mugcup_01").Trim());
		var mystery = MysteryManager.Instance;
		Assert.False(mystery.isZoom_Door_00("item_doorkey_00"));
		Assert.False(mystery.isZoom_Door_00("Item_DoorKey_00 "));
		Assert.False(mystery.isZoom_Machine_00_Shine("Item_DoorKey_00"));
	}

	[Fact]
	public void M2_SliderScript() {
		Play.Fresh();
		Play.Start();
		Assert.Equal(0.5f, Play.Get<SliderScript>().slider.value);
		// A slider change prints lever with the new value. A later wait with no change prints
		// nothing.
		Assert.Contains("lever0.8", Play.Do("slide SliderScript 0.8"));
		Assert.DoesNotContain("lever", Play.Do("wait 1"));
	}

	[Fact]
	public void M3_Gizmo() {
		Play.Fresh();
		Play.Start("--platform LinuxEditor");
		Play.Get<Gizmo>().transform.position = new Vector3(1, 2, 3);
		// The gizmo's printed wire sphere has radius 0.3 and sits at the position set just above.
		Assert.Contains("[gizmo] wire sphere of radius 0.3 at (1, 2, 3) in RGBA(1, 0.92, 0.016, 1)", Play.Do("show"));
	}
}
