// Stand-ins for the AdMob and Adfurikun ad SDKs: plain stubs, not their code, that print what the
// real SDKs would show instead of showing ads.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdMobManager {
	public static AdMobManager Instance { get; } = new AdMobManager();

	public void RequestBanner() => Console.WriteLine("[ad] banner shown");
	public void hideBaneer() => Console.WriteLine("[ad] banner hidden");
	public void RequestInterStitial() => Console.WriteLine("[ad] interstitial loaded");
	public void showInterstitial() => Console.WriteLine("[ad] interstitial shown");
}

public class AdfurikunUtility {
	public static AdfurikunUtility instance { get; } = new AdfurikunUtility();

	// The custom-size frames, numbered from 0 in the order made.
	internal readonly List<string> frames = new List<string>();

	public void addTest(float x, float y, float width, float height) {
		frames.Add($"at ({x}, {y}), {width} x {height}");
		Console.WriteLine($"[ad] frame {frames.Count - 1} made {frames[frames.Count - 1]} and shown");
	}

	public void showCustomSizeAd(int number) {
		if (number < frames.Count) Console.WriteLine($"[ad] frame {number} shown");
	}

	public void hideCustomSizeAd(int number) {
		if (number < frames.Count) Console.WriteLine($"[ad] frame {number} hidden");
	}
}

public class AdfurikunMovieNativeAdViewUtility : MonoBehaviour {
	public void loadMovieNativeAdView() => Console.WriteLine("[ad] native movie loaded");
	public void setMovieNativeAdView(float x, float y, float width, float height) => Console.WriteLine($"[ad] native movie at ({x}, {y}), {width} x {height}");
	public void setMovieNativeAdViewFrame(float x, float y, float width, float height) { }
	public void playMovieNativeAdView() => Console.WriteLine("[ad] native movie shown");
	public void hideMovieNativeAdView() => Console.WriteLine("[ad] native movie hidden");
}

public class AdfurikunMovieRewardUtility : MonoBehaviour {
	public enum ADF_MovieStatus { PrepareSuccess, StartPlaying, FinishedPlaying, FailedPlaying, AdClose, NotPrepared }

	GameObject source;

	public void setMovieRewardSrcObject(GameObject sourceObject) => source = sourceObject;

	// The movie plays for a few seconds of game time; its object hears how it went.
	public void playMovieReward() {
		if (source == null) Console.WriteLine("[ad] reward movie has no receiver");
		else StartCoroutine(Play());
	}

	IEnumerator Play() {
		Tell(ADF_MovieStatus.StartPlaying);
		yield return new WaitForSeconds(3f);
		Tell(ADF_MovieStatus.FinishedPlaying);
		Tell(ADF_MovieStatus.AdClose);
	}

	void Tell(ADF_MovieStatus status) {
		Console.WriteLine("[ad] reward movie " + status);
		source.SendMessage("MovieRewardCallback", new ArrayList { (int)status, "", "stand-in" });
	}
}
