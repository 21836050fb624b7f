/*
 * Plays the decision sound and opens the app's store review page on Android or iOS; on other
 * platforms only the sound plays.
 */
using UnityEngine;

public class ReviewBtnObject : MonoBehaviour
{

    public void goReviewBtn()
    {
        SoundManager.Instance.PlayDecisionAudio();
        
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("market://details?id=com.example.GemStone");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("https://itunes.apple.com/us/app/itunes-u/id0000000000?action=write-review");
        }
    }
}
