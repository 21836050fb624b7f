/*
 * Handles the in-game menu buttons: settings, hints and answers, scene changes, review and
 * sharing. GameManager keeps a flag for whether its native ad is showing. Handlers that open an
 * overlay close the ad and clear the flag, and handlers that return to play show it again.
 * Choosing a hint or answer records the choice in HintManager, then either shows the text directly
 * in the macOS editor or goes through Moviepop's reward video.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;



namespace SocialConnector{
	public class MenuObject : MonoBehaviour {
		//GameManagerObjectのオブジェクトを格納するやつ
		public GameObject GameObj;
		GameManager gameManager;

		//meneuCanvas
		public GameObject menuCanvas;

		//hintCanvas
		public GameObject hintCanvas;
		public GameObject HintText;
		public HintManager hintManager;
		public GameObject HintConfirm;

		//volumeCanvas
		public GameObject volumeCanvas;

		// Use this for initialization
		void Start () {
			// GameObj must hold a GameManager, because every ad handler below calls into it.
			gameManager = GameObj.GetComponent<GameManager>();
			UnityEngine.Object[] imgResources = Resources.LoadAll("Images", typeof(GameObject));
		}

		//設定画面で閉じるを押した時
		public void closeVolCanvas(){
			SoundManager.Instance.PlayDecisionAudio();
			volumeCanvas.SetActive (false);
			// The flag check keeps the native ad from being shown twice, and closing it only when
			// set avoids a redundant close.
			if (!gameManager.getNowAdfuri3 ()) {
				gameManager.setNowAdfuri3 (true);
				gameManager.showHintNative ();
			}
		}

		//設定画面で開くを押した時
		public void openVolCanvas(){
			if (gameManager.getNowAdfuri3 ()) {
				gameManager.setNowAdfuri3 (false);
				gameManager.closeAdfuriMovie ();
			}
			SoundManager.Instance.PlayDecisionAudio();
			volumeCanvas.SetActive (true);
		}

		//MenuCanvasを消して終了
		public void closeBtn(){
			SoundManager.Instance.PlayDecisionAudio();
			menuCanvas.SetActive (false);
			if (gameManager.getNowAdfuri3 ()) {
				gameManager.setNowAdfuri3 (false);
				gameManager.closeAdfuriMovie ();
			}
		}

		//ヒントを表示するボタン
		public void hintBtn(){
			SoundManager.Instance.PlayDecisionAudio();
			if (gameManager.getNowAdfuri3 ()) {
				gameManager.setNowAdfuri3 (false);
				gameManager.closeAdfuriMovie ();
			}
			HintConfirm.SetActive (true);
		}

		//ヒントを非表示にする処理
		public void hintCloseBtn(){
			// Clears the "isHint" flag that HintYesBtn and AnswerBtn set, then brings back the
			// banner that was hidden for the video.
			PlayerPrefs.SetInt ("isHint", 0);
			SoundManager.Instance.PlayDecisionAudio();
			hintCanvas.SetActive (false);
			AdMobManager.Instance.RequestBanner();
		}

		//タイトルに戻る
		public void goTitleBtn(){
			if (gameManager.getNowAdfuri3 ()) {
				gameManager.setNowAdfuri3 (false);
				gameManager.closeAdfuriMovie ();
			}
			SoundManager.Instance.PlayDecisionAudio();
			// Frees unreferenced assets before the fade to another scene.
			Resources.UnloadUnusedAssets ();
			FadeManager.Instance.LoadScene("TitleScene",1f);
		}

		//セレクトシーンに戻る
		public void goSelectBtn(){
			if (gameManager.getNowAdfuri3 ()) {
				gameManager.setNowAdfuri3 (false);
				gameManager.closeAdfuriMovie ();
			}
			SoundManager.Instance.PlayDecisionAudio();
			Resources.UnloadUnusedAssets ();
			FadeManager.Instance.LoadScene("SelectScene",1f);
		}

		//レビューを書く
		public void goReviewBtn(){
			SoundManager.Instance.PlayDecisionAudio();
			// Opens the store review page on Android and iPhone; on any other platform the button
			// does nothing.
			switch(Application.platform){
			case RuntimePlatform.Android:
				Application.OpenURL ("market://details?id=com.bravarex.GemStone");
				break;
			case RuntimePlatform.IPhonePlayer:
				Application.OpenURL ("https://itunes.apple.com/jp/app/itunes-u/id0000000000?action=write-review");
				break;
			default:
				//なにもしない
				break;
			}
		}

		//SNSの共有
		public void shareBtn(){
			SoundManager.Instance.PlayDecisionAudio();
			StartCoroutine(Share());
		}

		//SNSにシェアする処理
		private IEnumerator Share() {
			// Waits until the current frame has finished rendering before calling the share
			// dialog; the link and image arguments are left empty.
			yield return new WaitForEndOfFrame();
			string text = "脱出ゲーム GemStone Android版 https://android.gemstone.example/ iOS版 https://ios.gemstone.example/";
			string url = string.Empty;
			string texture_url = string.Empty;
			SocialConnector.Share (text,url,texture_url);
		}

		//ヒントを見るを選択した場合
		public void HintYesBtn(){
			// Setting 1 makes Moviepop's callback fetch the hint text through getTextHintOrAns.
			hintManager.setHintNum (1);
			PlayerPrefs.SetInt ("isHint", 1);
			HintConfirm.SetActive (false);
			// In the macOS editor, the ad is skipped and the hint is shown at once.
			if(Application.platform == RuntimePlatform.OSXEditor){
				hintCanvas.SetActive (true);
				HintText.GetComponent<Text> ().text = hintManager.getHintText ();
			}else{
				// 非表示
				AdMobManager.Instance.hideBaneer();
				Moviepop.Instance.PushAdsense();
			}
		}

		//ヒントを見ないを選択した場合
		public void HintNoBtn(){
			HintConfirm.SetActive (false);
			if (!gameManager.getNowAdfuri3 ()) {
				gameManager.setNowAdfuri3 (true);
				gameManager.showHintNative ();
			}
		}

		//答えを見るを選択した場合
		public void AnswerBtn(){
			// Setting 2 makes the callback fetch the answer instead; the flow otherwise matches
			// HintYesBtn.
			hintManager.setHintNum (2);
			PlayerPrefs.SetInt ("isHint", 1);
			HintConfirm.SetActive (false);
			if(Application.platform == RuntimePlatform.OSXEditor){
				hintCanvas.SetActive (true);
				HintText.GetComponent<Text> ().text = hintManager.getAnswerText ();
			}else{
				// 非表示
				AdMobManager.Instance.hideBaneer();
				Moviepop.Instance.PushAdsense();
			}
		}
	}	
}
