/*
 * Buttons that leave the current screen: one returns to TitleScene through FadeManager, and the
 * other opens an external page.
 */
using UnityEngine;

public class TitleBackBtnObject : MonoBehaviour {

	void Start () {
	
	}


    public void pushTitleBackBtn()
    {
		SoundManager.Instance.PlayDecisionAudio();	
        Resources.UnloadUnusedAssets();        
        FadeManager.Instance.LoadScene ("TitleScene", 1.6f);		
    }
	
	public void goOtherApp()
	{	
		SoundManager.Instance.PlayDecisionAudio();	
        Resources.UnloadUnusedAssets();
		// Android and iOS open the same page; on any other platform only the sound plays.
		if (Application.platform == RuntimePlatform.Android) {
			Application.OpenURL("http://store.example/?page_id=1775");
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			Application.OpenURL("http://store.example/?page_id=1775");
		}
	}
}
