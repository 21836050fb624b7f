/*
 * Shares a fixed text, a link and an image path under persistentDataPath once the current frame
 * has finished rendering.
 */
namespace SocialConnector{
	using UnityEngine;
	using System.Collections;

	public class ShareSystem : MonoBehaviour {
		public void OnPushShare() {
			StartCoroutine(Share());
		}

		// SNSにシェアする処理
		private IEnumerator Share() {
			yield return new WaitForEndOfFrame();
			string text = "シェアする内容";
			string url = "http://google.com/";
			string texture_url = Application.persistentDataPath + "/screenShot.png";
			SocialConnector.Share (text,url,texture_url);
		}
	}
}
