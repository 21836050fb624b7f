/*
 * Manages the sound-effect and music volumes and plays effects on request. Start loads both
 * volumes from PlayerPrefs into the sliders and sources. Update copies any slider change to its
 * source and saves it. Each Play method loads one clip into the single effects source and starts
 * it, so a new effect cuts off the one already playing. Other scripts reach the manager through
 * the lazily found Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour {
	public Slider slider;
	public Slider BgmSlider;
	/// <summary>
	/// Last applied slider values; Update compares the sliders against these to detect a change.
	/// </summary>
	float level;
	float bgmlevel;

    private static SoundManager instance;
    /// <summary>
    /// Found with FindObjectOfType on first use and then cached; if no SoundManager is in the
    /// scene, an error is logged and null is returned.
    /// </summary>
    public static SoundManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (SoundManager)FindObjectOfType(typeof(SoundManager));
				if (instance == null)
				{
					Debug.LogError("SoundManager Instance Error");
				}
			}
			return instance;
		}
	}

	/// <summary>
	/// Every effect method shares audioSource, while bgmSource is only given its volume here.
	/// </summary>
	public AudioSource audioSource;
	public AudioSource bgmSource;	

	public AudioClip decisionAudio;
	public AudioClip getItemAudio;
	public AudioClip donotOpenDoorAudio;
	public AudioClip coverOpenAudio;
	public AudioClip knobAudio;
	public AudioClip putCupAudio;
	public AudioClip moveTestTubeAudio;
	public AudioClip openPetriDishAudio;
	public AudioClip pushButtonAudio;
	public AudioClip openDoorAudio;
	public AudioClip moveAudio;
	public AudioClip switchOn;
	public AudioClip okRefCard;
	public AudioClip Bar;
	public AudioClip Ladder;
	public AudioClip Duck;
	public AudioClip Receiver;
	public AudioClip putPot;
	public AudioClip FuBako;
	public AudioClip KeyOpen;
	public AudioClip DoNotOpen;
	public AudioClip KeyOpen2;
	public AudioClip Poker;
	public AudioClip Wind;
	public AudioClip Bath;
	public AudioClip MicroWaveclose1;
	public AudioClip kumorigarasu;
	public AudioClip Foil_Cut;
	public AudioClip MoneyDrop;

	void Start()
	{
		// Defaults to 0.5 when no volume has been saved. The cached level takes the same value, so
		// Update does not save it again on the first frame.
		slider.value = PlayerPrefs.GetFloat ("SEVol", 0.5f);
		level = slider.value;
		audioSource.volume = slider.value;
		
		BgmSlider.value = PlayerPrefs.GetFloat ("BGMVol", 0.5f);
		bgmlevel = BgmSlider.value;
		bgmSource.volume = BgmSlider.value;
	}
	
	void Update()
	{
		//スライダーの値が変わったら、AudioSourceの値を変更する
		if (slider.value != level) {
			level = slider.value;
			audioSource.volume = slider.value;
			
			// Saved on every frame in which the slider value differs from the cached level.
			PlayerPrefs.SetFloat ("SEVol", audioSource.volume);
		}
		
		// Music volume follows the same check-and-save pattern under the BGMVol key.
		if (BgmSlider.value != bgmlevel) {
			bgmlevel = BgmSlider.value;
			bgmSource.volume = BgmSlider.value;
			PlayerPrefs.SetFloat ("BGMVol", bgmSource.volume);
			
		}
	}

	/// <summary>
	/// Each Play method replaces the clip and restarts the shared source.
	/// </summary>
	public void PlayMoneyDrop(){
		audioSource.clip = MoneyDrop;
		audioSource.Play ();
	}	
	public void PlayFoilCut(){
		audioSource.clip = Foil_Cut;
		audioSource.Play ();
	}
	public void PlayKumorigarasu(){
		audioSource.clip = kumorigarasu;
		audioSource.Play ();
	}
	public void PlayMicroWaveclose1(){
		audioSource.clip = MicroWaveclose1;
		audioSource.Play ();
	}
	public void PlayBath(){
		audioSource.clip = Bath;
		audioSource.Play ();
	}
	public void PlayWind(){
		audioSource.clip = Wind;
		audioSource.Play ();
	}	
	public void PlayPoker(){
		audioSource.clip = Poker;
		audioSource.Play ();
	}	
	public void PlayDoNotOpen(){
		audioSource.clip = DoNotOpen;
		audioSource.Play ();
	}
	public void PlayKeyOpen2(){
		audioSource.clip = KeyOpen2;
		audioSource.Play ();
	}
	public void PlayKeyOpen(){
		audioSource.clip = KeyOpen;
		audioSource.Play ();
	}

	public void PlayFuBako(){
		audioSource.clip = FuBako;
		audioSource.Play ();
	}
	public void PlayputPot(){
		audioSource.clip = putPot;
		audioSource.Play ();
	}
	public void PlayReceiver(){
		audioSource.clip = Receiver;
		audioSource.Play ();
	}
	public void PlayDuck(){
		audioSource.clip = Duck;
		audioSource.Play ();
	}
	public void PlayLadder(){
		audioSource.clip = Ladder;
		audioSource.Play ();
	}
    
	
	public void PlayBar(){
		audioSource.clip = Bar;
		audioSource.Play ();
	}
	public void PlaySwitchOn(){
		audioSource.clip = switchOn;
		audioSource.Play ();
	}
	public void PlaymoveAudio(){
		audioSource.clip = moveAudio;
		audioSource.Play ();
	}
	
    public void PlayDecisionAudio()
    {
        audioSource.clip = decisionAudio;
        audioSource.Play();
    }
	
	public void PlayGetItemAudio(){
		audioSource.clip = getItemAudio;
		audioSource.Play ();
	}
	
	public void PlayDoNotOpenAudio(){
		audioSource.clip = donotOpenDoorAudio;
		audioSource.Play();
	}
	
	public void PlayKnobAudio(){
		audioSource.clip = knobAudio;
		audioSource.Play();
	}
	
	public void PlayCoverOpenAudio(){
		audioSource.clip = coverOpenAudio;
		audioSource.Play();
	}
	
	public void PlayPutCupAudio(){
		audioSource.clip = putCupAudio;
		audioSource.Play();
	}
	public void PlayMoveTestTubeAudio(){
		audioSource.clip = moveTestTubeAudio;
		audioSource.Play();
	}
	
	public void PlayOpenPetriDishAudioAudio(){
		audioSource.clip = openPetriDishAudio;
		audioSource.Play();
	}
	
	public void PlayPushButtonAudio(){
		audioSource.clip = pushButtonAudio;
		audioSource.Play();
	}
	
	public void PlayOpenDoorAudio(){
		audioSource.clip = openDoorAudio;
		audioSource.Play();
	}
}
