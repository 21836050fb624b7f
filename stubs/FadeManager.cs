// Small working replacement for the fade asset's FadeManager: a black overlay (its CanvasGroup)
// fades in over the interval, only then the scene is loaded, and it fades out over the interval.
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FadeManager : MonoBehaviour {
	static FadeManager instance;

	public static FadeManager Instance {
		get {
			if (instance == null) {
				instance = (FadeManager)FindObjectOfType(typeof(FadeManager));
				if (instance == null) {
					var go = new GameObject("FadeManager");
					go.AddComponent<CanvasGroup>().alpha = 0;
					instance = go.AddComponent<FadeManager>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public void LoadScene(string scene, float interval) => StartCoroutine(Fade(scene, interval));

	IEnumerator Fade(string scene, float interval) {
		var overlay = GetComponent<CanvasGroup>();
		for (float t = 0; t < interval; t += Time.deltaTime) {
			overlay.alpha = t / interval;
			yield return null;
		}
		overlay.alpha = 1;
		SceneManager.LoadScene(scene);
		for (float t = 0; t < interval; t += Time.deltaTime) {
			overlay.alpha = 1 - t / interval;
			yield return null;
		}
		overlay.alpha = 0;
	}
}
