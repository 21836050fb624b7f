/*
 * Controls the title screen. Start caps the frame rate and shows the ending-select button only
 * after the HappyEnd flag is set. The buttons load GameScene, CreditScene or an external page.
 * Starting a new game when the start flag is already set asks for confirmation, and confirming
 * wipes all PlayerPrefs before loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleManager : MonoBehaviour {

    public GameObject ContinueBtn;
    public GameObject EndingSelectButton;
    public GameObject ConfirmCanvas;
    public GameObject volumeCanvas;

    
    void Start()
    {
        // vSync is turned off so that the targetFrameRate of 30 takes effect.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 30;
        Resources.UnloadUnusedAssets();
        
        
        if (PlayerPrefs.GetInt("HappyEnd") == 0)
        {
            EndingSelectButton.SetActive(false);
        }
        else
        {
            EndingSelectButton.SetActive(true);
        }

    }

    void OnDestroy()
    {
    }

    public void startBtn()
    {
        SoundManager.Instance.PlayDecisionAudio();
        Resources.UnloadUnusedAssets();

        // start stays 0 until the first new game, so the first press loads directly and later
        // presses ask for confirmation.
        if (PlayerPrefs.GetInt("start") == 0)
        {
            PlayerPrefs.SetInt("start", 1);

            FadeManager.Instance.LoadScene("GameScene", 0.5f);
        }
        else
        {
            ConfirmCanvas.SetActive(true);
        }
    }

    /// <summary>
    /// Continue: sets saveDestroy to 0 and loads GameScene without touching other saved data.
    /// </summary>
    public void selectBtn()
    {			
        SoundManager.Instance.PlayDecisionAudio();
        Resources.UnloadUnusedAssets();
        PlayerPrefs.SetInt("saveDestroy", 0);        
		FadeManager.Instance.LoadScene ("GameScene", 0.5f);    
    }

    public void selectEndBtn()
    {
        SoundManager.Instance.PlayDecisionAudio();
        Resources.UnloadUnusedAssets();        
		FadeManager.Instance.LoadScene ("CreditScene", 0.5f);
        
    }

	public void goOtherApp()
	{	
		SoundManager.Instance.PlayDecisionAudio();
        Resources.UnloadUnusedAssets();
		if (Application.platform == RuntimePlatform.Android) {
			Application.OpenURL("http://store.example/?page_id=1775");
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			Application.OpenURL("http://store.example/?page_id=1775");
		}
	}

    public void cofirmStartBtn()
    {
        SoundManager.Instance.PlayDecisionAudio();
        Resources.UnloadUnusedAssets();

        // DeleteAll also clears the volumes, the item slots, HappyEnd and the start flag, so the
        // next startBtn loads without asking. saveDestroy is set afterward so that it survives the
        // wipe.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("saveDestroy", 1);
        ConfirmCanvas.SetActive(false);        
         
        FadeManager.Instance.LoadScene ("GameScene", 0.5f);
    }

    public void NoBtn()
    {
        ConfirmCanvas.SetActive(false);
    }
    
    public void closeVolCanvas()
    {
        SoundManager.Instance.PlayDecisionAudio();
        volumeCanvas.SetActive(false);         
    }

    public void openVolCanvas()
    {
        SoundManager.Instance.PlayDecisionAudio();
        volumeCanvas.SetActive(true);         
    }
    
    public void NextScene()
    {
        FadeManager.Instance.LoadScene("GameScene", 1f);
    }

}
