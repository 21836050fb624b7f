/*
 * Plays a reward video before a hint or answer is shown, and shows the text from HintManager when
 * the video ends or cannot play. Once the network is reachable, Update hands this GameObject to
 * the reward-video utility a single time. PushAdsense starts a video and pauses the music;
 * MovieRewardCallback reacts to status codes and resumes the music. A small state machine lets
 * getMovieEnd report completion.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Moviepop : MonoBehaviour
{
	public GameObject hintCanvas;
	public GameObject HintText;
	public HintManager hintManager;
	/// <summary>
	/// Cached by the Instance getter so the scene is searched only until one is found.
	/// </summary>
	private static Moviepop instance;
	/// <summary>
	/// The state starts at MAIN, its default value. From QUIT_WAIT it advances one step per frame
	/// and reaches END two frames later.
	/// </summary>
	private enum SCENE_STATE {
		MAIN,
		QUIT_WAIT,
		QUIT,
		END,
	}
	private int	test_num;

	private SCENE_STATE sceneState;
	private bool initialized = false;

	//------------------------------------------------------------------------------------------
	public static Moviepop Instance
	{
		get {
			if( instance == null)
			{
				// If the scene has no Moviepop, an error is logged and null is returned, so
				// callers that go through Instance will then fail on null.
				instance = ( Moviepop ) FindObjectOfType( typeof ( Moviepop ) );
				if( instance == null)
				{
					Debug.LogError( "Moviepop Instance Error" );
				}
			}
			return instance;
		}
	}

	void Update ()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			// The flag keeps registration to the first online frame. While offline, registration
			// is put off until the network is reachable.
			if (!initialized) {
				initialized = true;
				GameObject ADG = GameObject.Find ("AdfurikunMovieRewardUtility");
				AdfurikunMovieRewardUtility ADGscript = ADG.GetComponent<AdfurikunMovieRewardUtility>();
				ADGscript.setMovieRewardSrcObject (gameObject);
			}
		}

		switch ( sceneState )
		{
		case SCENE_STATE.MAIN:

			break;

		case SCENE_STATE.QUIT_WAIT:
			sceneState			= SCENE_STATE.QUIT;
			break;
		case SCENE_STATE.QUIT:
			sceneState			= SCENE_STATE.END;
			break;
		case SCENE_STATE.END:
			break;
		}
	}

	/// <summary>
	/// Returns true only after the state machine has reached END.
	/// </summary>
	public bool getMovieEnd()
	{
		if ( sceneState == SCENE_STATE.END ) {
			return true;
		}
		return false;
	}

	//メニューからヒントを見るを押したとき
	public void PushAdsense(){
		// Offline, no video is tried; the hint canvas shows a notice that a connection is required
		// instead of the hint.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			GameObject ADG = GameObject.Find ("AdfurikunMovieRewardUtility");
			AdfurikunMovieRewardUtility ADGscript = ADG.GetComponent<AdfurikunMovieRewardUtility>();
			SoundManager.Instance.bgmSource.Pause();
			ADGscript.playMovieReward();
		} else {
			hintCanvas.SetActive (true);
			HintText.GetComponent<Text> ().text = "ヒントもしくは答えを見る場合は、インターネットに接続されている必要があります。" +
			"接続されている場合は、しばらくしてから再度お試しください。";
		}
	}

	//コールバック　ステータスが出る
	private void MovieRewardCallback(System.Collections.ArrayList vars)
	{
		// The arguments arrive positionally: a status code, a media message and a network name.
		// Only the status code is used.
		int adfurriStatusNum = (int)vars [0];
		string mediaMsg = (string)vars [1];
		string networkName = (string)vars [2];

		switch ((AdfurikunMovieRewardUtility.ADF_MovieStatus)adfurriStatusNum) {
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.PrepareSuccess:
			break;
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.StartPlaying:
			break;
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.FinishedPlaying:
			break;
		// A video that fails or is not ready still ends with the hint shown, after an interstitial
		// ad, so the player is not left without text.
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.FailedPlaying:
			AdMobManager.Instance.showInterstitial();
			// ヒントを表示して終了
			hintCanvas.SetActive (true);
			HintText.GetComponent<Text> ().text = hintManager.getTextHintOrAns();
			SoundManager.Instance.bgmSource.UnPause();
			break;
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.NotPrepared:
			AdMobManager.Instance.showInterstitial();
			// ヒントを表示して終了
			hintCanvas.SetActive (true);
			HintText.GetComponent<Text> ().text = hintManager.getTextHintOrAns();
			SoundManager.Instance.bgmSource.UnPause();
			break;
		// Closing the video after watching shows the chosen text directly, with no interstitial.
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.AdClose:
			// ヒントを表示して終了
			hintCanvas.SetActive (true);
			HintText.GetComponent<Text> ().text = hintManager.getTextHintOrAns();
			SoundManager.Instance.bgmSource.UnPause();
			break;
		}
	}
		
}
