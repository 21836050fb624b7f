/*
 * Runs a room-escape game scene. Players slide around a ring of rooms, fade zoom panels in and out
 * over them, solve the puzzle gimmicks and show or hide up to three ad slots as panels change.
 * Progress lives in PlayerPrefs as 0/1 flags through getBoolCheck and setBoolCheck, and saveLoad
 * replays those flags at Start. Every panel change goes through fadeInModule or fadeOutPanel,
 * which clear isMove during a DOTween fade and set it again in setFadeInConf or setFadeOutConf.
 * Their int code picks the follow-up, often a delayed Invoke by method name, so renaming such a
 * method breaks the chain without an error.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameManager : MonoBehaviour {
	// 部屋背景格納列
	public GameObject[] roomObjects;
	// アドフリパネル1
	public GameObject panelObj;
	// アドフリパネル2
	public GameObject panelObj2;
	// アドフリパネル3
	public GameObject panelObj3;
	/// <summary>
	/// Start caches the ItemManager component from this object in itemManager, but getItem and
	/// delItem look the component up again on every call.
	/// </summary>
	public GameObject ItemManager;
	public HintManager hintManager;
	public GameObject Text;

	// フェードインッ画像
	public GameObject fadeCanvas;
	// ゲーム画面
	public GameObject GameCanvas;
	/// <summary>
	/// Set by turnL and turnR. nowRoomObj is the room sliding out and is deactivated in
	/// setAfterMove once its tween ends. nextRoomObj is the room sliding in.
	/// </summary>
	private GameObject nowRoomObj;
	private GameObject nextRoomObj;
	private GameObject fadeInObj;
	/// <summary>
	/// The panels currently shown at zoom levels 1, 2 and 3. setFadeInConf assigns them and
	/// zoomDown fades them back out in reverse order. fadeInObj02 and fadeInObj03 stay null until a
	/// level-2 or level-3 panel has been opened once.
	/// </summary>
	private GameObject fadeInObj01;
	private GameObject fadeInObj02;
	private GameObject fadeInObj03;
	private GameObject tmpFadeInObj00;
	private GameObject tmpFadeInObj01;

	public GameObject turnLBtn;
	public GameObject turnRBtn;
	public GameObject zoomDBtn;

	// アクティブ部屋判定===========================================
	public GameObject[] floor00Zoom00;
	/// <summary>
	/// Panel tables indexed by roomNum 0 to 3 for the ring rooms, or by side room 04 to 06, with
	/// the ZoomNN suffix giving the depth. The button handlers below hard-code indices into them,
	/// so reordering an array in the inspector changes which panel a button opens.
	/// </summary>
	public GameObject[] floor00Zoom01;
	public GameObject[] floor00Zoom02;
	public GameObject[] floor01Zoom00;
	public GameObject[] floor01Zoom01;
	public GameObject[] floor01Zoom02;
	public GameObject[] floor02Zoom00;
	public GameObject[] floor02Zoom01;
	public GameObject[] floor02Zoom02;
	public GameObject[] floor02Zoom03;
	public GameObject[] floor02Zoom04;
	public GameObject[] floor03Zoom00;
	public GameObject[] floor03Zoom01;
	public GameObject[] floor03Zoom02;
	public GameObject[] floor04Zoom00;
	public GameObject[] floor04Zoom01;
	public GameObject[] floor04Zoom02;
	public GameObject[] floor05Zoom00;
	public GameObject[] floor05Zoom01;
	public GameObject[] floor05Zoom02;
	public GameObject[] floor06Zoom00;
	public GameObject[] floor06Zoom01;

	//	現在いる部屋のstate判定
	// -----------------------------------------------------------
	//	ZOOM1------ZOOM2------ZOOM3------ZOOM4
	//	||           ||
	//	||           ||
	//	||           ||
	//	||           ||
	//	||           ||
	//	NORMAL------NORMAL
	// -----------------------------------------------------------
	public	enum zoomState
	{
		NORMAL,
		ZOOM1,
		ZOOM2,
		ZOOM3,
	    ZOOM4
	}

	// パネル格納
	public GameObject MenuCanvas;

	/// <summary>
	/// Activated before each item-use animation chain starts and deactivated in that chain's last
	/// step (Open_Sofa, Set_Goggle, nextDoor and similar).
	/// </summary>
	public GameObject Movie_Panel;

	/// <summary>
	/// Side-room panels that replace the ring while isNextStage is set. Codes 4, 5 and 6 of
	/// setFadeInConf bring them in, and codes 5, 7 and 8 of setFadeOutConf take them away.
	/// </summary>
	public GameObject FloorPanel04;
	public GameObject FloorPanel05;
	public GameObject FloorPanel06;

	/// <summary>
	/// Each gimmick animation uses a 00/01 pair of panels. The 00 panel fades in first, and its
	/// case in setFadeInConf then schedules the 01 panel.
	/// </summary>
	public GameObject Movie_Compass00_00;
	public GameObject Movie_Compass00_01;

	public GameObject Movie_Compass01_00;
	public GameObject Movie_Compass01_01;

	public GameObject Movie_Compass02_00;
	public GameObject Movie_Compass02_01;

	public GameObject Movie_Compass03_00;
	public GameObject Movie_Compass03_01;

	public GameObject Movie_Dog00;
	public GameObject Movie_Dog01;
	public GameObject Movie_Dog02;

	public GameObject Movie_Door00;
	public GameObject Movie_Door01;

	public GameObject Movie_Drawer00;
	public GameObject Movie_Drawer01;

	public GameObject Movie_Goggles00;
	public GameObject Movie_Goggles01;

	public GameObject Movie_KeyBox00;
	public GameObject Movie_KeyBox01;

	public GameObject Movie_Sofa00;
	public GameObject Movie_Sofa01;

	public GameObject Movie_Telescope00;
	public GameObject Movie_Telescope01;


	// アドフリメソッド

	private static AdfurikunMovieNativeAdViewUtility adMovieNativeUtil;

	private ItemManager itemManager;
	/// <summary>
	/// Index into roomObjects of the ring room on screen. turnL and turnR wrap it, so with four
	/// rooms, turning left from 0 gives 3 and turning right from 3 gives 0.
	/// </summary>
	private int roomNum;
    /// <summary>
    /// True while a zoom panel covers the room. visibleBtn then shows only the zoom-down button.
    /// </summary>
    private bool isZoomUp;

    // ズームレベルを管理
    private zoomState nowZoomState;
	private zoomState BackZoomState;

	/// <summary>
	/// Static and true until the first setAdFuriPanel call on a device creates slot 1. After that,
	/// calls only show the existing slot by its id.
	/// </summary>
	public static bool isFirstAdfuri = true;
	public static bool isFirstAdfuri01 = true;
	/// <summary>
	/// Remember which of slots 1 and 2 menuOpen hid, so menuClose re-shows exactly those and then
	/// clears the marks.
	/// </summary>
	private bool menuAdfuri1;
	private bool menuAdfuri2;

	//	広告を全部で3枠に抑える為
	public static bool isNowAdfuri;
	/// <summary>
	/// Static flags for whether slot 1, 2 or 3 is on screen. Menu, room and zoom code test them so
	/// a slot is not shown or hidden twice.
	/// </summary>
	public static bool isNowAdfuri2;
	public static bool isNowAdfuri3;
	/// <summary>
	/// Next slot id to hand out. Each first-time setAdFuriPanel, setAdFuriPanel2 or setAdFuriPanel3
	/// call copies it into ad1, ad2 or ad3 and increments it, so ids follow the order of first use.
	/// If the menu opens before anything else, ad3 gets 0.
	/// </summary>
	public static int intAdCt;
	public static int ad1;
	public static int ad2;
	public static bool isFirstAdfuri3 = true;

	public static int ad3;

	/// <summary>
	/// Input gate. Turning, zooming and fading start only while it is true and clear it until their
	/// tween finishes. startConf sets it first, two seconds after Start.
	/// </summary>
	private bool isMove;
	/// <summary>
	/// True while side room 04, 05 or 06 is shown instead of the ring. turnL and turnR then toggle
	/// between panels 04 and 05, and getZoom0Panel reads the floor04 to floor06 tables.
	/// </summary>
	private bool isNextStage;
	private bool isFloor04;
	private bool isFloor05;
	private bool isFloor06;

	//	儀式パートのアイテム
	public GameObject Image_Get_BlueGear_00;
	/// <summary>
	/// Scene images of collectable items. Each is hidden together with its Btn_Get_ button, both
	/// when the item is picked up and by saveLoad when its flag is already 1.
	/// </summary>
	public GameObject Image_Get_Bone_00;
	public GameObject Image_Get_Button_00;
	public GameObject Image_Get_Compass_00;
	public GameObject Image_Get_GreenGear_00;
	public GameObject Image_Get_KeyParts00_00;
	public GameObject Image_Get_KeyParts01_00;
	public GameObject Image_Get_Knife_00;
	public GameObject Image_Get_LastKey_00;
	public GameObject Image_Get_Lightbulb_00;
	public GameObject Image_Get_RedGear_00;
	public GameObject Image_Get_Statue00_00;
	public GameObject Image_Get_Statue01_00;
	public GameObject Image_Get_Telescope_00;
	public GameObject Image_Get_Wrench_00;


	//	儀式パートの儀式セットアイテム
	public GameObject Set_BlueGear_00;
	/// <summary>
	/// Scene objects switched on when the matching item is placed on its gimmick.
	/// </summary>
	public GameObject Set_Button_00;
	public GameObject Set_Compass_00;
	public GameObject Set_GreenGear_00;
	public GameObject Set_Lightbulb_00;
	public GameObject Set_RedGear_00;
	public GameObject Set_StatueAll_00;


	//	引き出しギミック処理
	public GameObject Btn_Get_Telescope_00;

	/// <summary>
	/// Four dial images of the first drawer puzzle. Each cycles through seven sprites of
	/// Sp_Drawer00_Num, so that array needs at least seven entries.
	/// </summary>
	public GameObject[] Image_Drawer00Alpha;
	public Sprite[] Sp_Drawer00_Num;

	public GameObject Btn_Get_Statue00_00;

	public GameObject[] Image_Lever;
	public GameObject[] Btn_Lever;
	public Sprite[] Sp_Lever_Num;
	/// <summary>
	/// Number of levers pulled in the current attempt, 0 to 3. It returns to 0 on the fourth pull,
	/// whether the order was right or not.
	/// </summary>
	private int btnRLCount;

	//	置物ギミック
	public GameObject Btn_Get_Statue01_00;
	public GameObject[] StatueArray;
	public GameObject upTarPosObj;
	/// <summary>
	/// The y position the lifted statue had before it was raised. Dropping it back and the reset in
	/// Btn_R00_Statue00_00 both use this value, and 0 there means no statue has been lifted yet.
	/// </summary>
	private float backPos;
	public enum StatueState {
		NORMAL,
		UP
	}
	/// <summary>
	/// NORMAL while no statue is lifted and UP while one waits to be swapped or put back.
	/// </summary>
	private StatueState nowStatue;
	public GameObject Btn_Get_RedGear_00;

	//	赤色扉	
	private int btnRedDoorCount;
	public GameObject[] imgNumObj;
	public GameObject[] Image_Globe;
	/// <summary>
	/// isGlobe lets the lamp blink chain go on step by step. Clearing it (setComplate, called from
	/// zoomDown) makes the next step stop and switch all lamps off.
	/// </summary>
	private int globeCt;
	private bool isGlobe;
	/// <summary>
	/// Position in intGlobeAarray of the next cabinet button press.
	/// </summary>
	private int btnCabinetCount;
	public GameObject[] imgNumObjCabinet;
	public GameObject Btn_Get_Lightbulb_00;

    public GameObject Btn_Get_BlueGear_00;
    public GameObject[] Image_BlueDoorNum;
    public Sprite[] Sp_BDoor00_Num;

	public GameObject Btn_Get_Knife_00;
    public GameObject[] Image_BlueBtn;
    public Sprite[] Sp_BBtn_Num;

	public GameObject Btn_Get_GreenGear_00;
    public GameObject[] imgNumObjGreen;

	/// <summary>
	/// Position in intGDoorAarray of the next green door press.
	/// </summary>
	private int btnGDoorCount;

	public GameObject Btn_Get_Bone_00;

	public Sprite sp_Room00_01;
	public Sprite sp_Room01_01;

	public GameObject Set_ShortHand_00;
	public GameObject Set_HourHand_00;

	public GameObject Btn_Get_Wrench_00;
	public GameObject Btn_Get_Button_00;
	public GameObject Btn_Get_Compass_00;

	public GameObject[] Image_R05_MeterSwitch;
	public GameObject[] Image_KeyBoxAlpha;

	public Sprite[] Sp_KeyBox_Alpha;

	public GameObject Btn_Get_LastKey_00;



	/// <summary>
	/// Each puzzle pairs a live state array with an answer array that checkArrayNum compares index
	/// by index. The state arrays live only in memory, so dials start from 0 again after a reload
	/// until the solved flag is saved. Here the four drawer dials start at 0 and must read 3, 5, 4,
	/// 1.
	/// </summary>
	int[] intDrawer00Ct = new int[4];
	int[] intDrawer00AnsCt = new int[] {3,5,4,1};
	/// <summary>
	/// Lever indices in pull order for one attempt. The answer means lever 1 first, then 3, then 2,
	/// then 0.
	/// </summary>
	int[] btnLeverPatarn = new int[4];
	int[] btnLeverAnsPatarn = new int[] {1,3,2,0};
	/// <summary>
	/// btnStatuePatarn[slot] holds the statue index now standing at that button slot. It starts as
	/// the identity and is updated on every swap.
	/// </summary>
	int[] btnStatuePatarn = new int[] {0,1,2,3};
	int[] btnStatueAnsPatarn = new int[] {3,0,2,1};
	/// <summary>
	/// 99 marks "nothing selected" for both the lifted statue and the button that lifted it.
	/// </summary>
	int selectStatueNum = 99;
	int beforeBtnNum = 99;
	/// <summary>
	/// Expected button ids, from 0 to 2, for the twelve presses of the red door.
	/// </summary>
	int[] btnRLPatarn = new int[] { 2, 0, 0, 1, 2, 0, 0, 0, 1, 2, 0, 2 };
	/// <summary>
	/// isRedDoorPatarn stays true only while every press so far has matched. isBtnRedDoor blocks
	/// presses during the 0.4-second reset after a full wrong attempt.
	/// </summary>
	bool isRedDoorPatarn = true;
	bool isBtnRedDoor = true;
	/// <summary>
	/// Used twice: as the blink order of the three Image_Globe lamps and as the answer order for
	/// the cabinet buttons. Changing it changes both, and they stay in agreement.
	/// </summary>
	int[] intGlobeAarray = new int[] { 0, 1, 2, 1, 2, 0 };
	bool isCabinetPatarn = true;
	bool isBtnCabinet = true;

	/// <summary>
	/// Four blue door dials, each 0 to 9. Solved at 6, 6, 4, 5.
	/// </summary>
	int[] intBDoor00Ct = new int[4];
	int[] intBDoor00AnsCt = new int[] {6,6,4,5};
	/// <summary>
	/// Twelve on/off blue buttons. The answer has seven of them on (indices 0, 2, 3, 4, 8, 10, 11).
	/// </summary>
	int[] intBBtnCt = new int[12];
	int[] intBBtnAnsCt = new int[] {1,0,1,1,1,0,0,0,1,0,1,1};
	bool isBtnGreenDoor = true;
	bool isGDoorPatarn = true;

	/// <summary>
	/// Expected button ids for the eight presses of the green door.
	/// </summary>
	int[] intGDoorAarray = new int[] { 1, 2, 3, 2, 1, 1, 0, 0 };

	/// <summary>
	/// Steps taken by the two clock hands, each 0 to 11. Each step turns the hand by 30 degrees, so
	/// the answer {6,3} means 180 and 90 degrees from where the counters started.
	/// </summary>
	int[] intHandCt = new int[] {0,0};
	int[] intHandAnsCt = new int[] {6,3};
	/// <summary>
	/// Four meter switches, each 0 to 4, must reach 3, 4, 1, 4. Six key box dials, each 0 to 5,
	/// must reach 5, 2, 0, 3, 4, 2.
	/// </summary>
	int[] intMeterCt = new int[] {0,0,0,0};
	int[] intMeterAnsCt = new int[] {3,4,1,4};
	int[] intKeyBoxCt = new int[] {0,0,0,0,0,0};
	int[] intKeyBoxAnsCt = new int[] {5,2,0,3,4,2};

	void Start () {
		isMove = false;

		Resources.UnloadUnusedAssets();

		// With the nav buttons hidden and isMove false, nothing responds until startConf runs two
		// seconds later.
		inVisibleBtn();

		// 縦FPS固定
		QualitySettings.vSyncCount = 0;
		// Unity only honours targetFrameRate when vSyncCount is 0, so the order of these two lines
		// matters.
		Application.targetFrameRate = 30;



		// Runs before any input is possible, so items already taken are hidden before the player
		// can see or press them.
		saveLoad();

		fadeCanvas.SetActive(true);

		// バナー広告とインタースティシャル広告の事前読み込みを行う
		AdMobManager.Instance.RequestBanner();
		AdMobManager.Instance.RequestInterStitial();


		// Needs a scene object with this exact name. If none exists, Find returns null and
		// GetComponent throws here, which ends Start early.
		adMovieNativeUtil = GameObject.Find("AdfurikunMovieNativeAdViewUtility").GetComponent<AdfurikunMovieNativeAdViewUtility>();
		adMovieNativeUtil.loadMovieNativeAdView();

		// ゲーム開始時のズームステートを設定
		nowZoomState = zoomState.NORMAL;

		if( PlayerPrefs.GetInt( "saveDestroy" ) == 1) {
			PlayerPrefs.SetInt( "start", 1 );
		}

		// Restores the saved hint stage. A missing key reads as 0.
		hintManager.setHintCt(PlayerPrefs.GetInt( "HintCt" , 0));

		itemManager = ItemManager.GetComponent<ItemManager>();

		// Invoke calls the method by name, so the string must match startConf exactly.
		Invoke("startConf", 2f);
	}

	void startConf() {
		visibleBtn();
		// From here on, turning and zooming are accepted.
		isMove = true;
	}

	// セーブデータのロード時の処理
	void saveLoad() {
		// For every item whose flag is 1, hide its scene image and pickup button so it cannot be
		// taken again. Two flags (setLightbulb and Item_Goggles_00) instead swap a room background
		// sprite to its changed look, repeating what setLightBulb and Set_Goggle did in the
		// session.
		if(getBoolCheck("Item_Telescope_00")) {
			Image_Get_Telescope_00.SetActive(false);
			Btn_Get_Telescope_00.SetActive(false);
		}
		if(getBoolCheck("Item_Statue00_00")) {
			Image_Get_Statue00_00.SetActive(false);
			Btn_Get_Statue00_00.SetActive(false);
		}
		if(getBoolCheck("Item_Statue01_00")) {
			Image_Get_Statue01_00.SetActive(false);
			Btn_Get_Statue01_00.SetActive(false);
		}
		if(getBoolCheck("Item_RedGear_00")) {
			Image_Get_RedGear_00.SetActive(false);
			Btn_Get_RedGear_00.SetActive(false);
		}
		if(getBoolCheck("Item_Lightbulb_00")) {
			Image_Get_Lightbulb_00.SetActive(false);
			Btn_Get_Lightbulb_00.SetActive(false);
		}
		if(getBoolCheck("setLightbulb")) {
			roomObjects[1].GetComponent<Image>().sprite = sp_Room01_01;
		}
		if(getBoolCheck("Item_BlueGear_00")) {
			Image_Get_BlueGear_00.SetActive(false);
			Btn_Get_BlueGear_00.SetActive(false);
		}
		if(getBoolCheck("Item_Knife_00")) {
			Image_Get_Knife_00.SetActive(false);
			Btn_Get_Knife_00.SetActive(false);
		}
		if(getBoolCheck("Item_GreenGear_00")) {
			Image_Get_GreenGear_00.SetActive(false);
			Btn_Get_GreenGear_00.SetActive(false);
		}
		if(getBoolCheck("Item_Bone_00")) {
			Image_Get_Bone_00.SetActive(false);
			Btn_Get_Bone_00.SetActive(false);
		}
		if(getBoolCheck("Item_Goggles_00")) {
			roomObjects[0].GetComponent<Image>().sprite = sp_Room00_01;
		}
		if(getBoolCheck("Item_Wrench_00")) {
			Image_Get_Wrench_00.SetActive(false);
			Btn_Get_Wrench_00.SetActive(false);
		}
		if(getBoolCheck("Item_Button_00")) {
			Image_Get_Button_00.SetActive(false);
			Btn_Get_Button_00.SetActive(false);
		}
		if(getBoolCheck("Item_Compass_00")) {
			Image_Get_Compass_00.SetActive(false);
			Btn_Get_Compass_00.SetActive(false);
		}
		if(getBoolCheck("Item_LastKey_00")) {
			Image_Get_LastKey_00.SetActive(false);
			Btn_Get_LastKey_00.SetActive(false);
		}
	}

	// ギミック作動中はボタンを非表示
	void inVisibleBtn() {
		turnLBtn.SetActive(false);
		turnRBtn.SetActive(false);
		zoomDBtn.SetActive(false);
	}
	// zoom状態によってボタンを表示・非表示
	void visibleBtn() {
        Resources.UnloadUnusedAssets();

        // When zoomed, only zoom-down is shown. When not zoomed, the turn buttons are shown,
        // except in a side room, where zoom-down is the only way back (the NORMAL case of
        // zoomDown).
        if (isZoomUp) {
			turnLBtn.SetActive(false);
			turnRBtn.SetActive(false);

			zoomDBtn.SetActive(true);
		}
		else {
			turnLBtn.SetActive(true);
			turnRBtn.SetActive(true);

			zoomDBtn.SetActive(false);

			if(isFloor04) {
				turnLBtn.SetActive(false);
				turnRBtn.SetActive(false);
				zoomDBtn.SetActive(true);
			} else if(isFloor05) {
				turnLBtn.SetActive(false);
				turnRBtn.SetActive(false);
				zoomDBtn.SetActive(true);
			} else if(isFloor06) {
				turnLBtn.SetActive(false);
				turnRBtn.SetActive(false);
				zoomDBtn.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Hides slot 3 through closeAdfuriMovie. If menuOpen hid slots 2 or 1, it shows them again and
	/// clears the marks. Non-Japanese systems use the one native movie view, placed over the slot's
	/// panel. Japanese systems re-show the custom-size ad by id.
	/// </summary>
	public void menuClose() {
		SoundManager.Instance.PlayDecisionAudio();

		closeAdfuriMovie();

		if(isNowAdfuri3) {
			isNowAdfuri3 = false;
			Debug.Log( "3 close1" );
			closeAdfuriMovie();
		}

		// The menu closes before slots 1 and 2 are restored, so a restored ad does not appear
		// while the menu is still up.
		MenuCanvas.SetActive(false);
		if(menuAdfuri2) {
			isNowAdfuri2 = true;
			menuAdfuri2 = false;

			if(Application.systemLanguage != SystemLanguage.Japanese) {
				setAdfuriNativeMovie(panelObj2);
			} else {
				AdfurikunUtility.instance.showCustomSizeAd(ad2);
			}
		}
		if(menuAdfuri1) {
			isNowAdfuri = true;
			menuAdfuri1 = false;

			if(Application.systemLanguage != SystemLanguage.Japanese) {
				setAdfuriNativeMovie(panelObj);
			} else {
				AdfurikunUtility.instance.showCustomSizeAd(ad1);
			}
		}
	}
	/// <summary>
	/// Device only. Hides slots 1 and 2 if they are showing and marks them for menuClose, then
	/// shows slot 3 over panelObj3 if it is not up yet.
	/// </summary>
	public void menuOpen() {
		SoundManager.Instance.PlayDecisionAudio();

		Resources.UnloadUnusedAssets();

		MenuCanvas.SetActive(true);

		if(!Application.isEditor) {
			if(isNowAdfuri) {
				isNowAdfuri = false;
				menuAdfuri1 = true;

				if(Application.systemLanguage != SystemLanguage.Japanese) {
					// On the native path, hiding is always followed by a new load. The same pair
					// appears wherever a native slot is closed in this class.
					adMovieNativeUtil.hideMovieNativeAdView();
					adMovieNativeUtil.loadMovieNativeAdView();
				} else {
					AdfurikunUtility.instance.hideCustomSizeAd(ad1);
				}
			}
			if(isNowAdfuri2) {
				isNowAdfuri2 = false;
				menuAdfuri2 = true;
				if(Application.systemLanguage != SystemLanguage.Japanese) {
					adMovieNativeUtil.hideMovieNativeAdView();
					adMovieNativeUtil.loadMovieNativeAdView();
				} else {
					AdfurikunUtility.instance.hideCustomSizeAd(ad2);
				}
			}
			if(!isNowAdfuri3) {
				setAdFuriPanel3(panelObj3);
				isNowAdfuri3 = true;
			}
		}
	}


	//	アドフリセッター＆ゲッター

	public static bool getFirstAdfuri() {
		return isFirstAdfuri;
	}
	public bool getNowAdfuri() {
		return isNowAdfuri;
	}
	public bool getNowAdfuri2() {
		return isNowAdfuri2;
	}
	public bool getNowAdfuri3() {
		return isNowAdfuri3;
	}
	public void setNowAdfuri1(bool isAdfuri1) {
		isNowAdfuri = isAdfuri1;
	}
	public void setNowAdfuri2(bool isAdfuri2) {
		isNowAdfuri2 = isAdfuri2;
	}
	public void setNowAdfuri3(bool isAdfuri3) {
		isNowAdfuri3 = isAdfuri3;
	}
	/// <summary>
	/// Device only. On the first call it takes the next slot id into ad1, computes a pixel rect
	/// from tarObj and creates the slot with addTest. Later calls only re-show ad1 when it is not
	/// already up.
	/// </summary>
	public void setAdFuriPanel(GameObject tarObj) {
		if(Application.isEditor) {
			return;
		}

		if(getFirstAdfuri()) {
			isFirstAdfuri = false;
			ad1 = intAdCt;
			intAdCt++;

			float x = 0;
			float y = 0;
			float ch = 0;
			float cw = 0;

			// Scales canvas units to pixels. A 2272-pixel-high screen gives a rate of 2.
			// Screen.height/2 below is integer division, so an odd height loses half a pixel.
			float rate = (Screen.height)/1136f;

			//	ZTE端末・バグによる数値の微調整を行う
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				//	iPhoneの場合
				//	画面サイズの取得
				x = Screen.height/2;
				// x becomes the distance from the screen top to the panel's top edge. Example with
				// rate 1, height 1136, panel local y -400 and height 100: 568 gives -400-568 =
				// -968, plus 50 gives -918, negated gives 918.
				x = ((tarObj.transform.localPosition.y)*rate) - x;
				x += (tarObj.GetComponent<RectTransform>().sizeDelta.y*rate)/2;
				x = -x;

				// y becomes the panel's left edge from the screen's left. Example with width 640,
				// local x 0 and panel width 600: 320+0-300 = 20. addTest then receives (20, 918,
				// 600, 100), with the horizontal value first.
				y = Screen.width/2;
				y = ((tarObj.transform.localPosition.x)*rate) + y;
				y -= (tarObj.GetComponent<RectTransform>().sizeDelta.x*rate)/2;

				ch = tarObj.GetComponent<RectTransform>().sizeDelta.y*rate;
				cw = tarObj.GetComponent<RectTransform>().sizeDelta.x*rate;

			} else if (Application.platform == RuntimePlatform.Android) {
				//	Androidの場合
				//	画面サイズの取得
				x = Screen.height/2;
				// Both Android branches reduce to the same value as the iPhone one, height/2 -
				// y*rate - panelHeight*rate/2. On any other platform, all four values stay 0.
				if((tarObj.transform.localPosition.y)>=0) {
					x -= ((tarObj.transform.localPosition.y)*rate);
					x -= (tarObj.GetComponent<RectTransform>().sizeDelta.y*rate)/2;
				} else {
					x = ((tarObj.transform.localPosition.y)*rate) - x;
					x = -x;
					x -= (tarObj.GetComponent<RectTransform>().sizeDelta.y*rate)/2;
				}

				y = Screen.width/2;
				y = ((tarObj.transform.localPosition.x)*rate) + y;
				y -= (tarObj.GetComponent<RectTransform>().sizeDelta.x*rate)/2;


				ch = tarObj.GetComponent<RectTransform>().sizeDelta.y*rate;
				cw = tarObj.GetComponent<RectTransform>().sizeDelta.x*rate;

			}

			if(!Application.isEditor) {
				isNowAdfuri = true;
				AdfurikunUtility.instance.addTest(y, x, cw, ch);
			}

		} else {
			if(!Application.isEditor) {
				if(!isNowAdfuri) {
					isNowAdfuri = true;
					AdfurikunUtility.instance.showCustomSizeAd(ad1);
				}
			}
		}
	}
	/// <summary>
	/// Same scheme as setAdFuriPanel, but for panelObj2, isFirstAdfuri01 and ad2. It has no native
	/// branch, because callers choose setAdfuriNativeMovie themselves on non-Japanese systems.
	/// </summary>
	public void setAdFuriPanel2() {
		if(Application.isEditor) {
			return;
		}

		if(isFirstAdfuri01) {
			isFirstAdfuri01 = false;
			ad2 = intAdCt;
			intAdCt++;

			float x = 0;
			float y = 0;
			float ch = 0;
			float cw = 0;

			float rate = (Screen.height)/1136f;

			//	ZTE端末・バグによる数値の微調整を行う
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				//	iPhoneの場合
				//	画面サイズの取得
				x = Screen.height/2;
				x = ((panelObj2.transform.localPosition.y)*rate) - x;
				x += (panelObj2.GetComponent<RectTransform>().sizeDelta.y*rate)/2;
				x = -x;

				y = Screen.width/2;
				y = ((panelObj2.transform.localPosition.x)*rate) + y;
				y -= (panelObj2.GetComponent<RectTransform>().sizeDelta.x*rate)/2;

				ch = panelObj2.GetComponent<RectTransform>().sizeDelta.y*rate;
				cw = panelObj2.GetComponent<RectTransform>().sizeDelta.x*rate;


			} else if (Application.platform == RuntimePlatform.Android) {
				//	Androidの場合
				//	画面サイズの取得
				x = Screen.height/2;
				if((panelObj2.transform.localPosition.y)>=0) {
					x -= ((panelObj2.transform.localPosition.y)*rate);
					x -= (panelObj2.GetComponent<RectTransform>().sizeDelta.y*rate)/2;
				} else {
					x = ((panelObj2.transform.localPosition.y)*rate) - x;
					x = -x;
					x -= (panelObj2.GetComponent<RectTransform>().sizeDelta.y*rate)/2;
				}

				y = Screen.width/2;
				y = ((panelObj2.transform.localPosition.x)*rate) + y;
				y -= (panelObj2.GetComponent<RectTransform>().sizeDelta.x*rate)/2;


				ch = panelObj2.GetComponent<RectTransform>().sizeDelta.y*rate;
				cw = panelObj2.GetComponent<RectTransform>().sizeDelta.x*rate;

			}

			if(!Application.isEditor) {
				isNowAdfuri2 = true;
				AdfurikunUtility.instance.addTest( y, x, cw, ch);
			}

		} else {
			if(!Application.isEditor) {
				if(!isNowAdfuri2) {
					isNowAdfuri2 = true;
					AdfurikunUtility.instance.showCustomSizeAd(ad2);
				}
			}
		}
	}
	public int getAd1() {
		return ad1;
	}
	public int getAd2() {
		return ad2;
	}
	public int getAd3() {
		return ad3;
	}
	/// <summary>
	/// Same scheme for slot 3. On non-Japanese systems, the first call still uses up an id into ad3
	/// but shows the native movie instead of calling addTest.
	/// </summary>
	public void setAdFuriPanel3(GameObject tarObj) {
		//	アドフリ広告本体の座標取得
		if(Application.isEditor) {
			return;
		}

		if(isFirstAdfuri3) {
			isFirstAdfuri3 = false;
			ad3 = intAdCt;
			intAdCt++;

			float x = 0;
			float y = 0;
			float ch = 0;
			float cw = 0;

			float rate = (Screen.height)/1136f;

			//	ZTE端末・バグによる数値の微調整を行う
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				//	iPhoneの場合
				//	画面サイズの取得
				x = Screen.height/2;
				x = ((tarObj.transform.localPosition.y)*rate) - x;
				x += (tarObj.GetComponent<RectTransform>().sizeDelta.y*rate)/2;
				x = -x;

				y = Screen.width/2;
				y = ((tarObj.transform.localPosition.x)*rate) + y;
				y -= (tarObj.GetComponent<RectTransform>().sizeDelta.x*rate)/2;

				ch = tarObj.GetComponent<RectTransform>().sizeDelta.y*rate;
				cw = tarObj.GetComponent<RectTransform>().sizeDelta.x*rate;

			} else if (Application.platform == RuntimePlatform.Android) {
				//	Androidの場合
				//	画面サイズの取得
				x = Screen.height/2;
				if((tarObj.transform.localPosition.y)>=0) {
					x -= ((tarObj.transform.localPosition.y)*rate);
					x -= (tarObj.GetComponent<RectTransform>().sizeDelta.y*rate)/2;
				} else {
					x = ((tarObj.transform.localPosition.y)*rate) - x;
					x = -x;
					x -= (tarObj.GetComponent<RectTransform>().sizeDelta.y*rate)/2;
				}

				y = Screen.width/2;
				y = ((tarObj.transform.localPosition.x)*rate) + y;
				y -= (tarObj.GetComponent<RectTransform>().sizeDelta.x*rate)/2;

				ch = tarObj.GetComponent<RectTransform>().sizeDelta.y*rate;
				cw = tarObj.GetComponent<RectTransform>().sizeDelta.x*rate;

			}

			if(!Application.isEditor) {
				isNowAdfuri3 = true;
				if(Application.systemLanguage != SystemLanguage.Japanese) {
					setAdfuriNativeMovie(panelObj3);
				} else {
					AdfurikunUtility.instance.addTest( y, x, cw, ch);
				}
			}
		} else {
			if(!Application.isEditor) {
				if(!isNowAdfuri3) {
					isNowAdfuri3 = true;

					if(Application.systemLanguage != SystemLanguage.Japanese) {
						setAdfuriNativeMovie(panelObj3);
					} else {
						AdfurikunUtility.instance.showCustomSizeAd(ad3);
					}
				}
			}
		}
	}

	/// <summary>
	/// Places and plays the one native movie view over tarObj, using the iPhone form of the rect
	/// formula on every platform. It does not touch the isNowAdfuri flags, so callers set those
	/// themselves.
	/// </summary>
	public void setAdfuriNativeMovie(GameObject tarObj) {
		float x = 0;
		float y = 0;
		float rate = (Screen.height)/1136f;

		float ch = 0;
		float cw = 0;

		x = Screen.height/2;
		x = ((tarObj.transform.localPosition.y)*rate) - x;
		x += (tarObj.GetComponent<RectTransform>().sizeDelta.y*rate)/2;
		x = -x;

		y = Screen.width/2;
		y = ((tarObj.transform.localPosition.x)*rate) + y;
		y -= (tarObj.GetComponent<RectTransform>().sizeDelta.x*rate)/2;


		ch = tarObj.GetComponent<RectTransform>().sizeDelta.y*rate;
		cw = tarObj.GetComponent<RectTransform>().sizeDelta.x*rate;

		adMovieNativeUtil.setMovieNativeAdView(y, x, cw, ch);
		adMovieNativeUtil.setMovieNativeAdViewFrame(y, x, cw, ch);
		adMovieNativeUtil.playMovieNativeAdView();
	}

	/// <summary>
	/// The native path hides the one shared native view, whichever slot it was showing for. The
	/// Japanese path hides only ad3.
	/// </summary>
	public void closeAdfuriMovie() {
		if(Application.systemLanguage != SystemLanguage.Japanese) {
			adMovieNativeUtil.hideMovieNativeAdView();
			adMovieNativeUtil.loadMovieNativeAdView();
		} else {
			AdfurikunUtility.instance.hideCustomSizeAd(ad3);
		}
	}
	//	ヒント更新時にAdfuri
	public void showHintNative() {
		// setAdFuriPanel3 shows slot 3 again only while this flag is clear, and sets it itself.
		isNowAdfuri3 = false;
		setAdFuriPanel3(panelObj3);
	}

	//	部屋の移動================================================================
	//	左回転 0←3←2←1
	public void turnL() {
		// Ignored while isMove is false. In a side room it toggles between panels 04 and 05. In
		// the ring it moves roomNum one step down with wrap-around.
		if(isMove) {
			isMove = false;
			SoundManager.Instance.PlaymoveAudio();

			if(isNextStage) {
				if(isFloor04) {
					nowRoomObj = FloorPanel04;
					nextRoomObj = FloorPanel05;
					isFloor04 = false;
				} else {
					nowRoomObj = FloorPanel05;
					nextRoomObj = FloorPanel04;
					isFloor04 = true;
				}
				visibleBtn();
			} else {
				int tmpNum = roomNum;
				if(roomNum == 0) {
					roomNum = roomObjects.Length - 1;
				} else {
					roomNum--;
				}

				nowRoomObj = roomObjects[tmpNum];
				nextRoomObj = roomObjects[roomNum];
				nextRoomObj.SetActive(false);
			}

			nextRoomObj.SetActive (true);
			// The incoming room starts 604 units to the left in local space. The DOMoveX below
			// then moves it to world x 0, not local x 0.
			nextRoomObj.transform.localPosition = new Vector3(-604f,0,0);

			// The outgoing room slides to local x 906 in 0.3 s. Its completion, the longest tween
			// here, is what frees input again through setAfterMove.
			nowRoomObj.GetComponent<RectTransform>().DOLocalMoveX(906, 0.3f).OnComplete(()=> {
				setAfterMove();
			});
			nextRoomObj.GetComponent<RectTransform>().DOMoveX(0, 0.2f);

			// The button grows to 0.18 for 0.1 s, then moveAfter shrinks it back to 0.16 and
			// updates slot 1 for the room just reached.
			turnLBtn.GetComponent<RectTransform>().DOScale(new Vector3(0.18f,0.18f,0), 0.1f).OnComplete(()=> {
				moveAfter(turnLBtn, nextRoomObj);
			});
		}
	}
	/// <summary>
	/// Runs when the outgoing room's slide ends. It reopens input and deactivates that room so only
	/// one ring room stays active.
	/// </summary>
	void setAfterMove() {
		isMove = true;
		nowRoomObj.SetActive(false);
	}

	//	右回転 0→1→2→3
	public void turnR() {
		// Mirror of turnL, with the room moving up with wrap-around and slides going the other
		// way. Leaving panel 04 here also hides slot 1 on a device.
		if(isMove) {
			isMove = false;
			SoundManager.Instance.PlaymoveAudio();

			if(isNextStage) {
				if(isFloor04) {
					Debug.Log("isFloor4");
					nowRoomObj = FloorPanel04;
					nextRoomObj = FloorPanel05;
					if(!Application.isEditor) {
						isNowAdfuri = false;
						Resources.UnloadUnusedAssets();
						if(Application.systemLanguage != SystemLanguage.Japanese) {
							adMovieNativeUtil.hideMovieNativeAdView();
							adMovieNativeUtil.loadMovieNativeAdView();
						} else {
							AdfurikunUtility.instance.hideCustomSizeAd(ad1);
						}
					}

					isFloor04 = false;

				} else {
					Debug.Log("isFloor5");
					nowRoomObj = FloorPanel05;
					nextRoomObj = FloorPanel04;
					isFloor04 = true;
				}
				visibleBtn();
			} else {
				int tmpNum = roomNum;
				if(roomNum == roomObjects.Length - 1) {
					roomNum = 0;
				} else {
					roomNum++;
				}

				nowRoomObj = roomObjects[tmpNum];
				nextRoomObj = roomObjects[roomNum];
				nextRoomObj.SetActive(false);
			}

			nextRoomObj.SetActive (true);
			nextRoomObj.transform.localPosition = new Vector3(604f,0,0);

			nowRoomObj.GetComponent<RectTransform>().DOLocalMoveX(-906, 0.3f).OnComplete(()=> {
				setAfterMove();
			});
			nextRoomObj.GetComponent<RectTransform>().DOMoveX(0, 0.2f);
			turnRBtn.GetComponent<RectTransform>().DOScale(new Vector3(0.18f,0.18f,0), 0.1f).OnComplete(()=> {
				moveAfter(turnRBtn, nextRoomObj);
			});
		}
	}

	/// <summary>
	/// Slot 1 is shown only when arriving at the object named "Room02" and hidden on arrival
	/// anywhere else. The hide runs only on a device.
	/// </summary>
	void moveAfter(GameObject tarBtn,GameObject tarRoomObj) {
		tarBtn.GetComponent<RectTransform>().DOScale(new Vector3(0.16f,0.16f,0), 0.1f);

		//	この時だけ広告外しが掛けれない
		if(tarRoomObj.name == "Room02") {
			if(Application.systemLanguage != SystemLanguage.Japanese) {

				isNowAdfuri = true;
				setAdfuriNativeMovie(panelObj);
			} else {
				setAdFuriPanel(panelObj);
			}
		} else if(!Application.isEditor) {
			isNowAdfuri = false;
			if(Application.systemLanguage != SystemLanguage.Japanese) {
				adMovieNativeUtil.hideMovieNativeAdView();
				adMovieNativeUtil.loadMovieNativeAdView();
			} else {
				AdfurikunUtility.instance.hideCustomSizeAd(ad1);
			}
		}
	}

	//	ズーム処理================================================================
	// ズームアウトの際はfadeOutPanelを使用するが座標の移動なし
	public void zoomDown() {
		// Steps back one zoom level. It fades out the panel at the current level, and the code
		// given to fadeOutPanel sets the resulting state in setFadeOutConf. For example, ZOOM2
		// passes 2, which leaves ZOOM1.
		if(isMove) {
			SoundManager.Instance.PlaymoveAudio();

			zoomDBtn.GetComponent<RectTransform>().DOScale(new Vector3(0.18f,0.18f,0), 0.1f).OnComplete(()=> {
				zoomDBtn.GetComponent<RectTransform>().DOScale(new Vector3(0.16f,0.16f,0), 0.1f);
			});

			switch(nowZoomState){
			// ズームステート1 ⇒ 移行するステートはNORMAL
			case zoomState.ZOOM1:
				nowZoomState = zoomState.NORMAL;
				fadeOutPanel( fadeInObj01, 1 );
				//	ちゃぶ台移動ギミック用
				if(fadeInObj01.name == "R01_Globe00_00") {
					setComplate();
				}
				break;
			// ズームステート2 ⇒ 移行するステートはZOOM1
			case zoomState.ZOOM2:
				nowZoomState = zoomState.ZOOM1;
				fadeOutPanel( fadeInObj02, 2 );
				break;
			// ズームステート3 ⇒ 移行するステートはZOOM2
			case zoomState.ZOOM3:
				fadeOutPanel( fadeInObj03, 3 );
				nowZoomState = zoomState.ZOOM2;
				break;
			// ノーマルステートで戻る時は強制ステート遷移
			case zoomState.NORMAL:
				// In a side room, the ring room under it (1, 2 or 3 for floors 04, 05, 06) is
				// reactivated before the side panel fades. Codes 5, 7 and 8 then clear the
				// side-room flags.
				if(isFloor04) {
					roomObjects[1].SetActive(true);
					fadeOutPanel( FloorPanel04, 5 );

				}
				if(isFloor05){
					roomObjects[2].SetActive(true);
					fadeOutPanel( FloorPanel05, 7 );
				}
				if(isFloor06){
					roomObjects[3].SetActive(true);
					fadeOutPanel( FloorPanel06, 8 );
				}

				break;
			}
		}
	}
	// parentObjが再表示されて、childObjが非表示される
	public void fadeOutPanel(GameObject tarObj, int zmNum) {
		// Device only when leaving zoom 1. If slot 2 was showing, it is swapped for slot 1.
		// Otherwise slot 1 is shown when the panel being left is the blue door one. The panel is
		// then snapped to local 0 and faded to alpha 0 over 0.4 s.
		if(isMove) {
			isMove = false;

			if(zmNum == 1) {
				if(!Application.isEditor) {
					if(isNowAdfuri2) {
						isNowAdfuri2 = false;
						if(Application.systemLanguage != SystemLanguage.Japanese) {
							adMovieNativeUtil.hideMovieNativeAdView();
							adMovieNativeUtil.loadMovieNativeAdView();
						} else {
							AdfurikunUtility.instance.hideCustomSizeAd(ad2);
						}

						isNowAdfuri = true;
						if(Application.systemLanguage != SystemLanguage.Japanese) {
							setAdfuriNativeMovie(panelObj);
						} else {
							AdfurikunUtility.instance.showCustomSizeAd(ad1);
						}
						Resources.UnloadUnusedAssets();
					} else if(tarObj.name == "R02_BlueDoor00_00") {
						isNowAdfuri = true;
						Resources.UnloadUnusedAssets();
						if(Application.systemLanguage != SystemLanguage.Japanese) {
							setAdfuriNativeMovie(panelObj);
						} else {
							AdfurikunUtility.instance.showCustomSizeAd(ad1);
						}
					}
				}
			}

			tarObj.transform.localPosition = new Vector3(0f,0,0);
			tarObj.GetComponent<CanvasGroup>().DOFade(0, 0.4f).OnComplete(()=> {
				setFadeOutConf(tarObj, zmNum);
			});
		}
	}
	/// <summary>
	/// Runs after a fade-out. It disables the panel's input, reopens isMove and applies the code: 1
	/// gives NORMAL, 2 gives ZOOM1, 3 gives ZOOM2, and 5, 7 and 8 leave side rooms 04, 05 and 06.
	/// visibleBtn at the end matches the buttons to the new state.
	/// </summary>
	void setFadeOutConf(GameObject tarObj,int zmNum) {
		tarObj.GetComponent<CanvasGroup>().interactable = false;
		tarObj.GetComponent<CanvasGroup>().blocksRaycasts = false;

		isMove = true;
		switch(zmNum){
		case 1:
			isZoomUp = false;
			nowZoomState = zoomState.NORMAL;
			break;
		case 2:
			isZoomUp = true;
			nowZoomState = zoomState.ZOOM1;

			// Back at zoom 1 on the TV panel, slot 2 is shown again, because fadeInModule hid it
			// when the deeper panel opened.
			if(fadeInObj01.name == "R02_TV00_00") {
				if(Application.systemLanguage != SystemLanguage.Japanese) {
					isNowAdfuri2 = true;
					setAdfuriNativeMovie(panelObj2);
				} else {
					setAdFuriPanel2();
				}

			}

			break;
		case 3:
			isZoomUp = true;
			nowZoomState = zoomState.ZOOM2;
			break;
		case 4:
			isZoomUp = true;
			nowZoomState = zoomState.ZOOM3;
			break;
		case 5:
			isZoomUp = false;
			nowZoomState = zoomState.NORMAL;
			isNextStage = false;
			isFloor04 = false;
			// Also clears fadeInObj01, which holds the side-room panel or whatever was last opened
			// at level 1 there.
			fadeInObj01.GetComponent<CanvasGroup>().interactable = false;
			fadeInObj01.GetComponent<CanvasGroup>().blocksRaycasts = false;
			fadeInObj01.GetComponent<CanvasGroup>().alpha = 0;
			break;
		case 6:
			nowZoomState = zoomState.ZOOM1;
			fadeInObj02.GetComponent<CanvasGroup>().interactable = false;
			fadeInObj02.GetComponent<CanvasGroup>().blocksRaycasts = false;
			fadeInObj02.GetComponent<CanvasGroup>().alpha = 0;
			break;
		case 7:
			isZoomUp = false;
			nowZoomState = zoomState.NORMAL;
			isNextStage = false;
			isFloor05 = false;
			fadeInObj01.GetComponent<CanvasGroup>().interactable = false;
			fadeInObj01.GetComponent<CanvasGroup>().blocksRaycasts = false;
			fadeInObj01.GetComponent<CanvasGroup>().alpha = 0;
			break;
		case 8:
			isZoomUp = false;
			nowZoomState = zoomState.NORMAL;
			isNextStage = false;
			isFloor06 = false;
			fadeInObj01.GetComponent<CanvasGroup>().interactable = false;
			fadeInObj01.GetComponent<CanvasGroup>().blocksRaycasts = false;
			fadeInObj01.GetComponent<CanvasGroup>().alpha = 0;
			break;
		default:
			break;
		}

		visibleBtn();
	}

	// Roomパネルとその子オブジェクトを画面に表示させる
	public void fadeInModule(GameObject tarObj, int fadeNum) {
		// Device only. Hides slot 2 unless the target is the shoe-box panel, and hides slot 1. It
		// then hides the nav buttons and fades the target in over 0.4 s. The target must carry a
		// CanvasGroup.
		if(isMove) {
			isMove = false;

			if(!Application.isEditor) {
				if(tarObj.name != "R02_ShoeBoxAll00") {
					if(isNowAdfuri2) {
						isNowAdfuri2 = false;
						if(Application.systemLanguage != SystemLanguage.Japanese) {
							adMovieNativeUtil.hideMovieNativeAdView();
							adMovieNativeUtil.loadMovieNativeAdView();
						} else {
							AdfurikunUtility.instance.hideCustomSizeAd(ad2);
						}
					}
				}
				if(isNowAdfuri) {
					isNowAdfuri = false;
					if(Application.systemLanguage != SystemLanguage.Japanese) {
						adMovieNativeUtil.hideMovieNativeAdView();
						adMovieNativeUtil.loadMovieNativeAdView();
					} else {
						AdfurikunUtility.instance.hideCustomSizeAd(ad1);
					}
				}
			}

			//	共通部
			inVisibleBtn();

			//	パネルが表示される前に座標いて
			tarObj.transform.localPosition = new Vector3(0f,0,0);
			// The panel only takes input once this fade completes, because setFadeInConf turns
			// interactable and blocksRaycasts on.
			tarObj.GetComponent<CanvasGroup>().DOFade(1, 0.4f).OnComplete(()=> {
				setFadeInConf(tarObj, fadeNum);
			});
		}
	}
	/// <summary>
	/// Codes 1 to 3 push zoom levels 1 to 3. Codes 4 to 6 enter side rooms 04 to 06. Codes 7 to 9
	/// swap the panel at level 1, 2 or 3 in place without changing the state. Code 10 opens the
	/// lamp table. Codes 11 to 34 are animation steps that Invoke the next step by name.
	/// </summary>
	void setFadeInConf(GameObject tarObj,int zmNum) {
		tarObj.GetComponent<CanvasGroup>().interactable = true;
		tarObj.GetComponent<CanvasGroup>().blocksRaycasts = true;

		isMove = true;
		// Checked for every code, so reaching the TV panel by any route shows slot 2.
		if(tarObj.name == "R02_TV00_00") {
			if(Application.systemLanguage != SystemLanguage.Japanese) {
				isNowAdfuri2 = true;
				setAdfuriNativeMovie(panelObj2);
			} else {
				setAdFuriPanel2();
			}
		}
		switch(zmNum){
		// XボタンにセットされてるfadeInObjに代入
		//	ズーム1
		case 1:
			isZoomUp = true;
			fadeInObj01 = tarObj;
			nowZoomState = zoomState.ZOOM1;
			visibleBtn();
			break;
		//	ズーム2
		case 2:
			isZoomUp = true;
			fadeInObj02 = tarObj;
			nowZoomState = zoomState.ZOOM2;
			visibleBtn();
			break;
		//	ズーム3
		case 3:
			isZoomUp = true;
			fadeInObj03 = tarObj;
			nowZoomState = zoomState.ZOOM3;
			visibleBtn();
			break;
		// ズーム中位置修正
		//ズームレベル1と同じ使用
		case 4:
			// Entering side room 04 hides ring room 1 and clears every open zoom panel. The side
			// panel takes the level-1 slot, but the state stays NORMAL so that zoomDown's NORMAL
			// case exits the room.
			roomObjects[1].SetActive(false);
			fadeInObj01.GetComponent<CanvasGroup>().interactable = false;
			fadeInObj01.GetComponent<CanvasGroup>().blocksRaycasts = false;
			fadeInObj01.GetComponent<CanvasGroup>().alpha = 0;
			fadeInObj01 = tarObj;
			isZoomUp = false;
			nowZoomState = zoomState.NORMAL;
			visibleBtn();

			// Null checks are needed because level-2 and level-3 panels may never have been
			// opened.
			if(fadeInObj02 != null) {
				fadeInObj02.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj02.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj02.GetComponent<CanvasGroup>().alpha = 0;
			}
			if(fadeInObj03 != null) {
				fadeInObj03.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj03.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj03.GetComponent<CanvasGroup>().alpha = 0;
			}
			break;
		case 5:
			roomObjects[2].SetActive(false);
			fadeInObj01.GetComponent<CanvasGroup>().interactable = false;
			fadeInObj01.GetComponent<CanvasGroup>().blocksRaycasts = false;
			fadeInObj01.GetComponent<CanvasGroup>().alpha = 0;
			fadeInObj01 = tarObj;
			isZoomUp = false;
			nowZoomState = zoomState.NORMAL;
			visibleBtn();

			if(fadeInObj02 != null) {
				fadeInObj02.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj02.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj02.GetComponent<CanvasGroup>().alpha = 0;
			}
			if(fadeInObj03 != null) {
				fadeInObj03.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj03.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj03.GetComponent<CanvasGroup>().alpha = 0;
			}
			break;
		case 6:
			roomObjects[3].SetActive(false);
			fadeInObj01.GetComponent<CanvasGroup>().interactable = false;
			fadeInObj01.GetComponent<CanvasGroup>().blocksRaycasts = false;
			fadeInObj01.GetComponent<CanvasGroup>().alpha = 0;
			fadeInObj01 = tarObj;
			isZoomUp = false;
			nowZoomState = zoomState.NORMAL;
			visibleBtn();

			if(fadeInObj02 != null) {
				fadeInObj02.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj02.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj02.GetComponent<CanvasGroup>().alpha = 0;
			}
			if(fadeInObj03 != null) {
				fadeInObj03.GetComponent<CanvasGroup>().interactable = false;
				fadeInObj03.GetComponent<CanvasGroup>().blocksRaycasts = false;
				fadeInObj03.GetComponent<CanvasGroup>().alpha = 0;
			}
			break;
		case 7:
			// Code 7 replaces the level-1 panel with its post-gimmick version (for example
			// setRedGear11 or setLightBulb), keeping the zoom level the same.
			fadeInObj01.GetComponent<CanvasGroup>().interactable = false;
			fadeInObj01.GetComponent<CanvasGroup>().blocksRaycasts = false;
			fadeInObj01.GetComponent<CanvasGroup>().alpha = 0;
			fadeInObj01 = tarObj;
			isZoomUp = true;
			visibleBtn();
			break;
		case 8:
			fadeInObj02.GetComponent<CanvasGroup>().interactable = false;
			fadeInObj02.GetComponent<CanvasGroup>().blocksRaycasts = false;
			fadeInObj02.GetComponent<CanvasGroup>().alpha = 0;
			fadeInObj02 = tarObj;
			isZoomUp = true;
			visibleBtn();
			break;
		case 9:
			fadeInObj03.GetComponent<CanvasGroup>().interactable = false;
			fadeInObj03.GetComponent<CanvasGroup>().blocksRaycasts = false;
			fadeInObj03.GetComponent<CanvasGroup>().alpha = 0;
			fadeInObj03 = tarObj;
			isZoomUp = true;
			visibleBtn();
			break;
		//	ちゃぶ台
		case 10:
			isZoomUp = true;
			fadeInObj01 = tarObj;
			nowZoomState = zoomState.ZOOM1;
			visibleBtn();
			// Lamp blinking starts 1.4 s after the lamp table panel is shown.
			Invoke("R01_LightGlobe", 1.4f);
			break;
		case 11:
			Invoke("movie_Movie_Sofa01", 1.4f);
			break;
		case 12:
			Invoke("Open_Sofa", 1.4f);
			break;
		case 13:
			// Example chain after the bone is given: 13 plays a sound and calls movie_Movie_Dog01
			// at 1.6 s. That opens Dog01 with 14, which after 1.4 s opens Dog02 with 15. That in
			// turn calls Set_Goggle 1.4 s later.
			SoundManager.Instance.PlayMoneyDrop();
			Invoke("movie_Movie_Dog01", 1.6f);
			break;
		case 14:
			Invoke("movie_Movie_Dog02", 1.4f);
			break;
		case 15:
			Invoke("Set_Goggle", 1.4f);
			break;
		case 16:
			Invoke("movie_Movie_Goggles01", 1.8f);
			break;
		case 17:
			Invoke("nextGoggles", 2f);
			break;
		case 18:
			Invoke("movie_Movie_Telescope01", 1.8f);
			break;
		case 19:
			Invoke("nextTelescope", 2f);
			break;
		case 20:
			Invoke("movie_Movie_Compass00_01", 1.4f);
			break;
		case 21:
			Invoke("nextCompass00", 1.4f);
			break;
		case 22:
			Invoke("movie_Movie_Compass01_01", 1.4f);
			break;
		case 23:
			Invoke("nextCompass01", 1.4f);
			break;
		case 24:
			Invoke("movie_Movie_Compass02_01", 1.4f);
			break;
		case 25:
			Invoke("nextCompass02", 1.4f);
			break;
		case 26:
			Invoke("movie_Movie_Compass03_01", 1.4f);
			break;
		case 27:
			Invoke("nextCompass03", 1.4f);
			break;
		case 28:
			Invoke("movie_Movie_KeyBox01", 1.4f);
			break;
		case 29:
			Invoke("Btn_R05_Meter00_02", 1.4f);
			break;
		case 30:
			Invoke("movieMovie_Door01", 1.4f);
			break;
		case 31:
			Invoke("nextDoor", 1.4f);
			break;
		case 32:
			Invoke("Btn_R00_End", 1.4f);
			break;
		case 33:
			Invoke("movie_Movie_Drawer01", 1.4f);
			break;
		case 34:
			Invoke("nextDrawer01", 1.4f);
			break;
		}
	}



	/// <summary>
	/// Walks the whole target array with no early exit and compares each element with the answer at
	/// the same index. The answer must be at least as long as the target. Example: {3,5,4,0}
	/// against {3,5,4,1} fails only at index 3 and returns false.
	/// </summary>
	private bool checkArrayNum(int[] checkTarArray, int[] checkAnsArray) {
		int intCt = 0;
		bool isOk = true;
		foreach(int tmpNum in checkTarArray) {
			if(tmpNum != checkAnsArray[intCt]) {
				isOk = false;
			}
			intCt++;
		}

		return isOk;
	}

	//	パズル部分
	bool getBoolCheck(string strBoolName) {
		// Only a stored value of exactly 1 counts as set. A missing key reads as 0 and returns
		// false.
		if(PlayerPrefs.GetInt(strBoolName) == 1) {
			return true;
		}

		return false;
	}
	void setBoolCheck(string strBoolName, bool isTar) {
		if(isTar) {
			PlayerPrefs.SetInt(strBoolName, 1);
		} else {
			PlayerPrefs.SetInt(strBoolName, 0);
		}

		// Writes to disk on every call, so a flag survives even if the app is killed right after.
		PlayerPrefs.Save();
	}
	void getItem(string strItemName) {
		// The flag is saved before the list changes, and saveLoad relies on that flag to hide the
		// pickup after a reload.
		setBoolCheck(strItemName, true);
		ItemManager.GetComponent<ItemManager>().setItemList(strItemName);

		SoundManager.Instance.PlayGetItemAudio();
	}
	void delItem(string strItemName) {
		// Removes the item from the list only. Its flag stays 1, so saveLoad still treats the item
		// as taken.
		ItemManager.GetComponent<ItemManager>().delItemList(strItemName);
	}

	GameObject getZoom0Panel(int zoomNum) {
		GameObject nowZoomPanel = null;

		// For side rooms, floor06 is checked first, then floor04, and otherwise floor05. For ring
		// rooms, roomNum chooses the table, and a roomNum outside 0 to 3 returns null.
		if(isNextStage) {
			if(isFloor06){
				nowZoomPanel = floor06Zoom00[zoomNum];
			} else if(isFloor04) {
				nowZoomPanel = floor04Zoom00[zoomNum];
			} else {
				nowZoomPanel = floor05Zoom00[zoomNum];
			}
		} else {
			switch(roomNum){
			case 0:
				nowZoomPanel = floor00Zoom00[zoomNum];
				break;
			case 1:
				nowZoomPanel = floor01Zoom00[zoomNum];
				break;
			case 2:
				nowZoomPanel = floor02Zoom00[zoomNum];
				break;
			case 3:
				nowZoomPanel = floor03Zoom00[zoomNum];
				break;
			}
		}
		return nowZoomPanel;
	}
	GameObject getZoom1Panel(int zoomNum) {
		GameObject nowZoomPanel = null;
		if(isNextStage) {
			if(isFloor06){
				nowZoomPanel = floor06Zoom00[zoomNum];
			} else if(isFloor04) {
				nowZoomPanel = floor04Zoom00[zoomNum];
			} else {
				nowZoomPanel = floor05Zoom00[zoomNum];
			}
		} else {
			// For ring rooms, roomNum chooses the Zoom01 table.
			switch(roomNum){
			case 0:
				nowZoomPanel = floor00Zoom01[zoomNum];
				break;
			case 1:
				nowZoomPanel = floor01Zoom01[zoomNum];
				break;
			case 2:
				nowZoomPanel = floor02Zoom01[zoomNum];
				break;
			case 3:
				nowZoomPanel = floor03Zoom01[zoomNum];
				break;
			}
		}
		return nowZoomPanel;
	}


	public void pushZoom00Btn(int zoomNum) {
		// UI entry point that passes a panel index into the current room's table. Code 1 pushes
		// zoom level 1.
		fadeInModule(this.getZoom0Panel(zoomNum), 1);
	}
	public void pushZoom01Btn(int zoomNum) {
		fadeInModule(this.getZoom1Panel(zoomNum), 2);
	}

	//	アイテム取得処理
	public void Btn_R03_Get_Telescope_00() {
		// Picking up the telescope sets the hint by progress. With the wrench held, the hint
		// becomes 13 if the bone is not taken, 14 if the bone has not been given, and otherwise
		// 16. Without the wrench, only hint 0 advances to 1.
		if(!getBoolCheck("Item_Telescope_00")) {
			Image_Get_Telescope_00.SetActive(false);
			Btn_Get_Telescope_00.SetActive(false);

			getItem("Item_Telescope_00");
			if(getBoolCheck("Item_Wrench_00")) {
				if(!getBoolCheck("Item_Bone_00")) {
					hintManager.setHintCt(13);
				} else if (!getBoolCheck("setBone")) {
					hintManager.setHintCt(14);
				} else {
					hintManager.setHintCt(16);
				}
			} else {
				if(hintManager.getHintCt() == 0) {
					hintManager.setHintCt(1);
				}
			}

		}
	}
	//	main部
	//	ズーム0
	public void Btn_R00_Door00_00() {
		fadeInModule(floor00Zoom00[1], 1);
	}
	public void Btn_R00_Tarot00_00() {
		fadeInModule(floor00Zoom00[3], 1);
	}
	public void Btn_R00_YellowGem00_00() {
		fadeInModule(floor00Zoom00[4], 1);
	}
	public void Btn_R01_BookShelf00_00() {
		fadeInModule(floor01Zoom00[0], 1);
	}
	public void Btn_R01_RedDoor00_03() {
		// The side-room flags are set before the fade so that getZoom0Panel and visibleBtn already
		// see the side room. Code 4 then hides ring room 1.
		isNextStage = true;
        isFloor04 = true;

		fadeInModule(FloorPanel04, 4);
	}
	public void Btn_R01_Specimen00_00() {
		fadeInModule(floor01Zoom00[4], 1);
	}
	public void Btn_R02_BlueDoor00_03() {
		isNextStage = true;
        isFloor05 = true;

		fadeInModule(FloorPanel05, 5);
	}
	public void Btn_R02_TV00_00() {
		fadeInModule(floor02Zoom00[1], 1);
	}

	public void Btn_R03_Butterfly00_00() {
		fadeInModule(floor03Zoom00[0], 1);
	}
	public void Btn_R03_GreenDoor00_03() {
		isNextStage = true;
        isFloor06 = true;

		fadeInModule(FloorPanel06, 6);
}
	public void Btn_R03_Light01_00() {
		fadeInModule(floor03Zoom00[3], 1);
	}
	public void Btn_R03_YellowWindow00_00() {
		fadeInModule(floor03Zoom00[4], 1);
	}
	public void Btn_R04_RedGem00_00() {
		fadeInModule(floor04Zoom00[1], 1);
	}
	public void Btn_R04_RedNote00_00() {
		fadeInModule(floor04Zoom00[2], 1);
	}
	public void Btn_R04_RedWindow00_00() {
		fadeInModule(floor04Zoom00[3], 1);
	}

	public void Btn_R05_BlueBox00_00() {
		fadeInModule(floor05Zoom00[0], 1);
	}
	public void Btn_R05_BlueGem00_00() {
		fadeInModule(floor05Zoom00[1], 1);
	}
	public void Btn_R05_BlueNote00_00() {
		fadeInModule(floor05Zoom00[2], 1);
	}
	public void Btn_R05_BlueWindow00_00() {
		fadeInModule(floor05Zoom00[3], 1);
	}
	public void Btn_R05_Bottle00_00() {
		fadeInModule(floor05Zoom00[4], 1);
	}
	public void Btn_R06_GreenGem00_00() {
		fadeInModule(floor06Zoom00[1], 1);
	}
	public void Btn_R06_GreenNote00_00() {
		fadeInModule(floor06Zoom00[2], 1);
	}
	public void Btn_R06_GreenWindow00_00() {
		fadeInModule(floor06Zoom00[3], 1);
	}
	//	ズーム2
	public void Btn_R03_YellowWindow00_01() {
		// Opens only while the telescope is the selected item, and otherwise does nothing.
		if(itemManager.getSelectItemName() == "Item_Telescope_00") {
			fadeInModule(floor03Zoom01[2], 2);
		}
	}

	//	引き出しギミック処理
	public void Btn_R02_Drawer00Alpha(int btnNum) {
		// Ignored once solved. Each press steps one dial, and the check runs after every press. On
		// success, the flag is saved and nav hidden, a sound plays at 0.5 s, and 1 s later
		// Btn_R02_Drawer00_01 swaps in the opened drawer at level 2 with code 8.
		if(!getBoolCheck("checkDrawer00")) {
			SoundManager.Instance.PlayPushButtonAudio();
			intDrawer00Ct[btnNum] = countBoxAlpha(btnNum, intDrawer00Ct[btnNum]);

			if(checkArrayNum(intDrawer00Ct, intDrawer00AnsCt)) {
				setBoolCheck("checkDrawer00", true);
				inVisibleBtn();
				Invoke("nextDrawer00", 0.5f);
			}
		}
	}

	int countBoxAlpha(int btnNum, int tarCt) {
		// Steps 0 to 6, so 6 wraps to 0. From 0, the answer {3,5,4,1} needs 3, 5, 4 and 1 presses.
		tarCt++;
		if(tarCt > 6) {
			tarCt = 0;
		}

		Image_Drawer00Alpha[btnNum].GetComponent<Image>().sprite = Sp_Drawer00_Num[tarCt];
		Image_Drawer00Alpha[btnNum].GetComponent<Image>().SetNativeSize();

		return tarCt;
	}

	void nextDrawer00() {
		SoundManager.Instance.PlayReceiver();
		Invoke("Btn_R02_Drawer00_01", 1f);
	}
	public void Btn_R02_Drawer00_01() {
		fadeInModule(floor02Zoom02[1], 8);
	}
	public void Btn_R02_Drawer00_00() {
		// Reopens the solved drawer view once the flag is set, and otherwise the locked dial
		// panel.
		if(getBoolCheck("checkDrawer00")) {
			fadeInModule(floor02Zoom02[1], 2);
		} else {
			fadeInModule(floor02Zoom01[1], 2);
		}
	}

	//	置物取得・手前処理
	public void Btn_R02_Get_Statue00_00() {
		// The hint becomes 3 if the other statue is already held, and otherwise 2.
		if(!getBoolCheck("Item_Statue00_00")) {
			Image_Get_Statue00_00.SetActive(false);
			Btn_Get_Statue00_00.SetActive(false);

			getItem("Item_Statue00_00");
			if(getBoolCheck("Item_Statue01_00")) {
				hintManager.setHintCt(3);
			} else {
				hintManager.setHintCt(2);
			}
		}
	}

	//	Rグリーンギミック処理
	public void Btn_R03_Lever(int btnNum) {
		// Records the lever in pull order, shows it pulled and hides its button, so each lever
		// counts once per attempt.
		btnLeverPatarn[btnRLCount] = btnNum;
		btnRLCount++;

		Image_Lever[btnNum].GetComponent<Image>().sprite = Sp_Lever_Num[1];
		Image_Lever[btnNum].GetComponent<Image>().SetNativeSize();
		Btn_Lever[btnNum].SetActive(false);

		SoundManager.Instance.PlayMicroWaveclose1();

		// On the fourth pull the count resets. For example, pulls 1, 3, 2, 0 save isLever and open
		// the solved panel after 1.2 s, and any other order resets all levers after 1.2 s.
		if(btnRLCount == 4) {
			btnRLCount = 0;
			if(checkArrayNum(btnLeverPatarn, btnLeverAnsPatarn)) {
				setBoolCheck("isLever",true);
				Invoke("Btn_R03_Lever00_01", 1.2f);
			} else {
				Invoke("resetLever", 1.2f);
			}
		}
	}
	void resetLever() {
		SoundManager.Instance.PlayMicroWaveclose1();
		// Hard-coded to four levers. Image_Lever and Btn_Lever need at least four entries, and
		// Sp_Lever_Num at least two.
		Image_Lever[0].GetComponent<Image>().sprite = Sp_Lever_Num[0];
		Image_Lever[0].GetComponent<Image>().SetNativeSize();
		Btn_Lever[0].SetActive(true);
		Image_Lever[1].GetComponent<Image>().sprite = Sp_Lever_Num[0];
		Image_Lever[1].GetComponent<Image>().SetNativeSize();
		Btn_Lever[1].SetActive(true);
		Image_Lever[2].GetComponent<Image>().sprite = Sp_Lever_Num[0];
		Image_Lever[2].GetComponent<Image>().SetNativeSize();
		Btn_Lever[2].SetActive(true);
		Image_Lever[3].GetComponent<Image>().sprite = Sp_Lever_Num[0];
		Image_Lever[3].GetComponent<Image>().SetNativeSize();
		Btn_Lever[3].SetActive(true);
	}

	public void Btn_R03_Lever00_00() {
		// Shows the opened panel if the levers were solved, and otherwise the lever panel.
		if(getBoolCheck("isLever")) {
			fadeInModule(floor03Zoom01[1], 1);
		} else {
			fadeInModule(floor03Zoom00[2], 1);
		}
	}
	public void Btn_R03_Lever00_01() {
		SoundManager.Instance.PlayCoverOpenAudio();
		fadeInModule(floor03Zoom01[1], 7);
	}
	//	置物２取得・手前処理
	public void Btn_R03_Get_Statue01_00() {
		if(!getBoolCheck("Item_Statue01_00")) {
			Image_Get_Statue01_00.SetActive(false);
			Btn_Get_Statue01_00.SetActive(false);

			getItem("Item_Statue01_00");
			// The hint becomes 3 if the other statue is already held, and otherwise 1.
			if(getBoolCheck("Item_Statue00_00")) {
				hintManager.setHintCt(3);
			} else {
				hintManager.setHintCt(1);
			}
		}
	}

	//	Rパープルギミック処理
	public void Btn_Item_Statue00() {
		// Each statue handler needs the other statue selected, so they combine in either order.
		// The isSetStatue flag makes the combination happen only once.
		if(itemManager.getSelectItemName() == "Item_Statue01_00") {
			if(!getBoolCheck("isSetStatue")) {
				SoundManager.Instance.PlaySwitchOn();
				setBoolCheck("isSetStatue", true);
				Invoke("nextStatue", 0.6f);
			}
		}
	}
	public void Btn_Item_Statue01() {
		if(itemManager.getSelectItemName() == "Item_Statue00_00") {
			if(!getBoolCheck("isSetStatue")) {
				SoundManager.Instance.PlaySwitchOn();
				setBoolCheck("isSetStatue", true);
				Invoke("nextStatue", 0.6f);
			}
		}
	}
	void nextStatue() {
		// Both halves leave the list and the combined statue is added. getItem also saves
		// Item_StatueAll_00.
		delItem("Item_Statue00_00");
		delItem("Item_Statue01_00");
		getItem("Item_StatueAll_00");
		hintManager.setHintCt(4);

		itemManager.closeItemPanel();
		itemManager.visibleItemPanel("Item_StatueAll_00");
	}
	public void Btn_R00_Statue00_01() {
		// Placing the combined statue saves isSetStatueAll and opens the statue row at level 1
		// with code 7 after 1.2 s.
		if(itemManager.getSelectItemName() == "Item_StatueAll_00") {
			delItem("Item_StatueAll_00");
			setBoolCheck("isSetStatueAll", true);

			Set_StatueAll_00.SetActive(true);
			SoundManager.Instance.PlayPutCupAudio();
			Invoke("setStatueAll", 1.2f);
		}
	}
	void setStatueAll() {
		fadeInModule(floor00Zoom01[2], 7);
		nowStatue = StatueState.NORMAL;
	}

	public void Btn_R00_Statue00_00() {
		// Solved shows the result panel. Placed reopens the row with no statue selected, and if
		// something was lifted before, every statue's y is set back to backPos. Otherwise the
		// empty stand is shown.
		if(getBoolCheck("isStatueOK")) {
			fadeInModule(floor00Zoom02[0], 1);
		} else {
			if(getBoolCheck("isSetStatueAll")) {
				fadeInModule(floor00Zoom01[2], 1);
				nowStatue = StatueState.NORMAL;
				//動かす前にスタチュー上に戻す
				//スタチューギミックリセット
				if(backPos != 0) {
					for(int i = 0; i < StatueArray.Length;i++) {
						StatueArray[i].transform.position = new Vector2(StatueArray[i].transform.position.x, backPos);
					}
				}

			} else {
				fadeInModule(floor00Zoom00[2], 1);
			}
		}
	}
	/// <summary>
	/// First press lifts the statue at that button. Second press drops it back if it is the same
	/// one, or swaps x positions with the other one, which also drops it to the other's y. Example
	/// from {0,1,2,3}: buttons 0 then 3 give {3,1,2,0}, then buttons 1 then 3 give {3,0,2,1}, which
	/// is solved.
	/// </summary>
	public void Btn_R00_Statue(int btnNum) {
		int tmpNum = btnStatuePatarn[btnNum];
		switch(nowStatue) {
		case StatueState.NORMAL:
			backPos = StatueArray[tmpNum].transform.position.y;
			StatueArray[tmpNum].transform.position = new Vector2(StatueArray[tmpNum].transform.position.x, upTarPosObj.transform.position.y);
			nowStatue = StatueState.UP;
			selectStatueNum = tmpNum;
			beforeBtnNum = btnNum;
			break;
		case StatueState.UP:
			SoundManager.Instance.PlayPutCupAudio();
			if(tmpNum == selectStatueNum) {
				StatueArray[tmpNum].transform.position = new Vector2(StatueArray[tmpNum].transform.position.x, backPos);
			} else {
				float tmpPosX = StatueArray[tmpNum].transform.position.x;
				float tmpPosY = StatueArray[tmpNum].transform.position.y;
				StatueArray[tmpNum].transform.position = new Vector2(StatueArray[selectStatueNum].transform.position.x, tmpPosY);
				StatueArray[selectStatueNum].transform.position = new Vector2(tmpPosX, tmpPosY);
				btnStatuePatarn[btnNum] = selectStatueNum;
				btnStatuePatarn[beforeBtnNum] = tmpNum;
			}
			nowStatue = StatueState.NORMAL;
			selectStatueNum = 99;
			beforeBtnNum = 99;
			// Checked after every drop, including putting the same statue back.
			if(checkArrayNum(btnStatuePatarn, btnStatueAnsPatarn)) {
				SoundManager.Instance.PlayCoverOpenAudio();
				setBoolCheck("isStatueOK", true);

				Invoke("Btn_R00_Statue00_02", 1.2f);
			}
			break;
		}
	}
	public void Btn_R00_Statue00_02() {
		fadeInModule(floor00Zoom02[0], 7);
	}

	//	赤歯車取得・手前処理
	public void Btn_R00_Get_RedGear_00() {
		if(!getBoolCheck("Item_RedGear_00")) {
			Image_Get_RedGear_00.SetActive(false);
			Btn_Get_RedGear_00.SetActive(false);

			getItem("Item_RedGear_00");
			// Hint 5 follows the red gear pickup.
			hintManager.setHintCt(5);
		}
	}


	//	赤色扉	
	public void Btn_R01_RedDoor00_01() {
		// Placing the red gear saves setRedGear and removes the item. After 1.2 s, setRedGear11
		// clears the lamps and swaps in the geared door panel with code 7.
		if(itemManager.getSelectItemName() == "Item_RedGear_00") {
			delItem("Item_RedGear_00");
			setBoolCheck("setRedGear", true);

			Set_RedGear_00.SetActive(true);
			SoundManager.Instance.PlayputPot();
			Invoke("setRedGear11", 1.2f);
		}
	}

	void setRedGear11() {
		for(int i = 0;i < imgNumObj.Length;i++) {
			imgNumObj[i].SetActive(false);
		}

		fadeInModule(floor01Zoom01[1], 7);
		isRedDoorPatarn = true;
	}
	public void Btn_R01_RedDoor00_00() {
		if(getBoolCheck("checkRedDoor")) {
			fadeInModule(floor01Zoom02[0], 1);
		} else {
			// Every reopening of the geared door starts a fresh attempt: the count returns to 0,
			// the match flag is set again and all lamps are switched off.
			if(getBoolCheck("setRedGear")) {
				//	ロードのリセット処理
				btnRedDoorCount = 0;
				isRedDoorPatarn = true;
				for(int i = 0;i < imgNumObj.Length;i++) {
					imgNumObj[i].SetActive(false);
				}

				fadeInModule(floor01Zoom01[1], 1);
			} else {
				fadeInModule(floor01Zoom00[3], 1);
			}

		}
	}
	public void Btn_R01_RedDoor(int btnNum) {
		if(!getBoolCheck("checkRedDoor") && isBtnRedDoor) {
			SoundManager.Instance.PlayPushButtonAudio();

			// Lights one lamp per press, so imgNumObj needs at least twelve entries.
			imgNumObj[btnRedDoorCount].SetActive(true);

			if(checkRLPatarn(btnNum)) {
				inVisibleBtn();
				setBoolCheck("checkRedDoor", true);
				hintManager.setHintCt(6);
				Invoke("delayPaint", 0.2f);
			}
		}
	}
	void delayPaint() {
		SoundManager.Instance.PlayCoverOpenAudio();
		Invoke("Btn_R01_RedDoor00_02", 1f);
	}
	/// <summary>
	/// A wrong press only clears isRedDoorPatarn. All twelve presses are always taken, and success
	/// is decided at the twelfth. After a wrong full run, the count returns to 0, input is blocked,
	/// and the lamps reset after 0.4 s.
	/// </summary>
	bool checkRLPatarn(int intPatarn) {
		if(btnRLPatarn[btnRedDoorCount] != intPatarn) {
			Debug.Log("hogehoge!! " + intPatarn);
			isRedDoorPatarn = false;
		}

		if((btnRedDoorCount == (btnRLPatarn.Length - 1)) && isRedDoorPatarn) {
			return true;
		} else {
			btnRedDoorCount++;
		}

		if(btnRedDoorCount > (btnRLPatarn.Length - 1)) {
			btnRedDoorCount = 0;
			isBtnRedDoor = false;
			Invoke("resetRedDoor", 0.4f);
		}

		return false;
	}

	void resetRedDoor() {
		for(int i = 0;i < imgNumObj.Length;i++) {
			imgNumObj[i].SetActive(false);
		}
		isRedDoorPatarn = true;
		isBtnRedDoor = true;
	}
	//	パネルのボタンDoTween
	void reScale(GameObject tarObj) {
		tarObj.GetComponent<RectTransform>().DOScale(new Vector3(1f,1f,0), 0.1f);
	}
	public void Btn_R01_RedDoor00_02() {
		fadeInModule(floor01Zoom02[0], 7);
	}
	//	ちゃぶ台ギミック処理
	public void R01_LightGlobe() {
		//	点滅中にキャンセルした場合の対策
		Image_Globe[0].GetComponent<CanvasGroup>().DOComplete(false);
		Image_Globe[1].GetComponent<CanvasGroup>().DOComplete(false);
		Image_Globe[2].GetComponent<CanvasGroup>().DOComplete(false);
		Image_Globe[0].GetComponent<CanvasGroup>().alpha = 0;
		Image_Globe[1].GetComponent<CanvasGroup>().alpha = 0;
		Image_Globe[2].GetComponent<CanvasGroup>().alpha = 0;

		// With globeCt 0 this passes intGlobeAarray[0], which is 0, and fadeGlobe treats the value
		// as a step index, so the chain starts at step 0.
		fadeGlobe(intGlobeAarray[globeCt]);
	}
	/// <summary>
	/// Each step fades lamp intGlobeAarray[step] in over 0.6 s. fadeOutGlobe fades it out over 0.6
	/// s, and nextGlobe moves to the next step. For the six steps, lamps 0, 1, 2, 1, 2, 0 blink
	/// once in about 7.2 s, and the chain stops after step 5.
	/// </summary>
	void fadeGlobe(int globeNum) {
		//　　isGlobeで安全装置を掛ける
		if(isGlobe) {
			if(globeNum < intGlobeAarray.Length) {
				Image_Globe[intGlobeAarray[globeNum]].GetComponent<CanvasGroup>().DOFade(1, 0.6f).OnComplete(()=> {
					fadeOutGlobe(globeNum);
				});
			}
		} else {
			setComplate();
		}
	}
	void fadeOutGlobe(int globeNum) {
		if(isGlobe) {
			Image_Globe[intGlobeAarray[globeNum]].GetComponent<CanvasGroup>().DOFade(0, 0.6f).OnComplete(()=> {
				nextGlobe(globeNum);
			});
		} else {
			setComplate();
		}
	}
	/// <summary>
	/// Stops the chain by clearing isGlobe and forces all three lamps to alpha 0.
	/// </summary>
	void setComplate() {
		isGlobe = false;
		//	点滅中にキャンセルした場合の対策
		Image_Globe[0].GetComponent<CanvasGroup>().DOComplete(false);
		Image_Globe[1].GetComponent<CanvasGroup>().DOComplete(false);
		Image_Globe[2].GetComponent<CanvasGroup>().DOComplete(false);
		Image_Globe[0].GetComponent<CanvasGroup>().alpha = 0;
		Image_Globe[1].GetComponent<CanvasGroup>().alpha = 0;
		Image_Globe[2].GetComponent<CanvasGroup>().alpha = 0;
	}
	void nextGlobe(int globeNum) {
		if(isGlobe) {
			globeNum++;
			fadeGlobe(globeNum);
		} else {
			setComplate();
		}
	}

	public void Btn_R01_Globe00_00() {
		// Arms the blink chain before the panel opens. Code 10 starts it 1.4 s after the fade-in.
		isGlobe = true;
		globeCt = 0;
		//	光る処理
		fadeInModule(floor01Zoom00[1], 10);
	}

	//	キャビネットギミック処理
	public void Btn_R04_Cabinet00_00() {
		// Solved shows the open cabinet. Otherwise a fresh attempt starts: the count returns to 0,
		// both flags are set again and all lamps are turned off.
		if(getBoolCheck("checkCabinet")) {
			fadeInModule(floor04Zoom01[0], 1);
		} else {
			//	ここでリセット処理
			btnCabinetCount = 0;
			isCabinetPatarn = true;
			isBtnCabinet = true;
			for(int i = 0;i < imgNumObjCabinet.Length;i++) {
				imgNumObjCabinet[i].SetActive(false);
			}
			fadeInModule(floor04Zoom00[0], 1);
		}
	}
	/// <summary>
	/// Presses must follow the lamp table's blink order from intGlobeAarray. Each press lights the
	/// next lamp, so imgNumObjCabinet needs at least six entries.
	/// </summary>
	public void Btn_R04_Cabinet00(int btnNum) {
		if(isBtnCabinet) {
			SoundManager.Instance.PlayPushButtonAudio();
			imgNumObjCabinet[btnCabinetCount].SetActive(true);
			if(checkCabinetPatarn(btnNum)) {
				inVisibleBtn();
				setBoolCheck("checkCabinet", true);

				Invoke("delayCabinet", 0.2f);
			}
		}
	}
	/// <summary>
	/// Same scheme as checkRLPatarn, using six steps. All six presses are always taken, and a wrong
	/// run resets after 0.4 s.
	/// </summary>
	bool checkCabinetPatarn(int intPatarn) {
		if(intGlobeAarray[btnCabinetCount] != intPatarn) {
			isCabinetPatarn = false;
		}

		if((btnCabinetCount == (intGlobeAarray.Length - 1)) && isCabinetPatarn) {
			return true;
		} else {
			btnCabinetCount++;
		}

		if(btnCabinetCount > (intGlobeAarray.Length - 1)) {
			btnCabinetCount = 0;
			isBtnCabinet = false;
			Invoke("resetCabinet", 0.4f);
		}
		return false;
	}
	void resetCabinet() {
		//	光らないようにリセット処理
		for(int i = 0;i < imgNumObjCabinet.Length;i++) {
			imgNumObjCabinet[i].SetActive(false);
		}
		isCabinetPatarn = true;
		isBtnCabinet = true;
	}
	void delayCabinet() {
		SoundManager.Instance.PlayCoverOpenAudio();
		Invoke("Btn_R04_Cabinet00_01", 1f);
	}
	public void Btn_R04_Cabinet00_01() {
		fadeInModule(floor04Zoom01[0], 7);
	}

	//	電球取手前処理
	public void Btn_R04_Get_Lightbulb_00() {
		if(!getBoolCheck("Item_Lightbulb_00")) {
			Image_Get_Lightbulb_00.SetActive(false);
			Btn_Get_Lightbulb_00.SetActive(false);

			getItem("Item_Lightbulb_00");
			// Hint 7 follows the light bulb pickup.
			hintManager.setHintCt(7);
		}
	}
	//	電球置くギミック処理
	public void Btn_R01_Light00_00() {
		// Shows the lit lamp view once the bulb is in, and otherwise the empty socket.
		if(getBoolCheck("setLightbulb")) {
			fadeInModule(floor01Zoom01[0], 1);
		} else {
			fadeInModule(floor01Zoom00[2], 1);
		}
	}

	public void Btn_R01_Light00_01() {
		// The bulb leaves the list now, but setLightbulb is saved only 1.4 s later in
		// setLightBulb, together with the room sprite change that saveLoad repeats on load.
		if(itemManager.getSelectItemName() == "Item_Lightbulb_00") {
			delItem("Item_Lightbulb_00");

			SoundManager.Instance.PlayKumorigarasu();
			Set_Lightbulb_00.SetActive(true);
			Invoke("setLightBulb", 1.4f);
		}
	}
	void setLightBulb() {
		setBoolCheck("setLightbulb",true);
		roomObjects[1].GetComponent<Image>().sprite = sp_Room01_01;
		fadeInModule(floor01Zoom01[0], 7);
	}

	//	青歯車取得・手前処理
	public void Btn_R01_Get_BlueGear_00() {
		if(!getBoolCheck("Item_BlueGear_00")) {
			Image_Get_BlueGear_00.SetActive(false);
			Btn_Get_BlueGear_00.SetActive(false);

			getItem("Item_BlueGear_00");
			// Hint 8 follows the blue gear pickup.
			hintManager.setHintCt(8);
		}
	}

	//	青色扉	
	public void Btn_R02_BlueDoor00_00() {
		// Panel priority is solved first, then gear placed, then bare door.
		if(getBoolCheck("checkBDoor")) {
			fadeInModule(floor02Zoom02[0], 1);
		} else if(getBoolCheck("setBlueGear")) {
			fadeInModule(floor02Zoom01[0], 1);
		} else {
			fadeInModule(floor02Zoom00[0], 1);
		}
	}
	public void Btn_R02_BlueDoor00_01() {
		if(itemManager.getSelectItemName() == "Item_BlueGear_00") {
			delItem("Item_BlueGear_00");
			setBoolCheck("setBlueGear",true);
			SoundManager.Instance.PlayputPot();
			Set_BlueGear_00.SetActive(true);
			Invoke("setBlueGear", 1.2f);
		}
	}
	void setBlueGear() {
		fadeInModule(floor02Zoom01[0], 7);
	}
	/// <summary>
	/// Ignored once solved. On success, hint 9 and the flag are saved, and after 0.5 s and then 1 s
	/// the open door replaces the level-1 panel with code 7.
	/// </summary>
	public void Btn_R02_BlueDoorNum00(int btnNum) {
		if(!getBoolCheck("checkBDoor")) {
			SoundManager.Instance.PlayPushButtonAudio();
			intBDoor00Ct[btnNum] = countBDoorNum(btnNum, intBDoor00Ct[btnNum]);

			if(checkArrayNum(intBDoor00Ct, intBDoor00AnsCt)) {
				hintManager.setHintCt(9);
				setBoolCheck("checkBDoor", true);
				inVisibleBtn();

				Invoke("nextBDoor", 0.5f);
			}
		}
	}

	int countBDoorNum(int btnNum, int tarCt) {
		// Steps 0 to 9, so Sp_BDoor00_Num needs ten sprites. From 0, the answer {6,6,4,5} needs 6,
		// 6, 4 and 5 presses.
		tarCt++;
		if(tarCt > 9) {
			tarCt = 0;
		}

		Image_BlueDoorNum[btnNum].GetComponent<Image>().sprite = Sp_BDoor00_Num[tarCt];
		Image_BlueDoorNum[btnNum].GetComponent<Image>().SetNativeSize();

		return tarCt;
	}
	void nextBDoor() {
		SoundManager.Instance.PlayCoverOpenAudio();
		Invoke("Btn_R02_BlueDoor00_02", 1f);
	}
	public void Btn_R02_BlueDoor00_02() {
		fadeInModule(floor02Zoom02[0], 7);
	}

	//	包丁取得・手前処理
	public void Btn_R05_Get_Knife_00() {
		if(!getBoolCheck("Item_Knife_00")) {
			Image_Get_Knife_00.SetActive(false);
			Btn_Get_Knife_00.SetActive(false);

			getItem("Item_Knife_00");
			// Hint 10 follows the knife pickup.
			hintManager.setHintCt(10);
		}
	}

	//	青ボタンギミック処理
	public void Btn_R04_Sofa00_00() {
		// Panel priority is solved buttons first, then knife used, then intact sofa.
		if(getBoolCheck("checkBBtn")) {
			fadeInModule(floor04Zoom02[0], 1);
		} else if(getBoolCheck("setKnife")) {
			fadeInModule(floor04Zoom01[2], 1);
		} else {
			fadeInModule(floor04Zoom00[4], 1);
		}
	}
	/// <summary>
	/// Using the knife saves setKnife and hint 11, then plays the two-step cut animation. Codes 11
	/// and 12 lead to Open_Sofa.
	/// </summary>
	public void Btn_R04_Sofa00_01() {
		if(itemManager.getSelectItemName() == "Item_Knife_00") {
			delItem("Item_Knife_00");
			setBoolCheck("setKnife", true);
			hintManager.setHintCt(11);

			//	アドフリ対応したやつ呼ぶ
			Movie_Panel.SetActive(true);
			fadeInModule( Movie_Sofa00, 11);
		}
	}
	void movie_Movie_Sofa01() {
		SoundManager.Instance.PlayFoilCut();
		fadeInModule( Movie_Sofa01, 12 );
	}
	/// <summary>
	/// Last step of the sofa chain. It hides both animation panels and Movie_Panel, shows the cut
	/// sofa at level 1 and restores the nav buttons.
	/// </summary>
	void Open_Sofa() {
		Movie_Sofa00.SetActive(false);
		Movie_Sofa01.SetActive(false);
		Movie_Panel.SetActive(false);
		fadeInModule(floor04Zoom01[2], 7);
		visibleBtn();
	}
	/// <summary>
	/// Each press toggles one button, and the check runs after every press. For example, pressing
	/// buttons 0, 2, 3, 4, 8, 10 and 11 once each solves it.
	/// </summary>
	public void Btn_R04_BlueBtn(int btnNum) {
		intBBtnCt[btnNum] = countBBtn(btnNum, intBBtnCt[btnNum]);
		SoundManager.Instance.PlayPushButtonAudio();

		if(checkArrayNum(intBBtnCt, intBBtnAnsCt)) {
			setBoolCheck("checkBBtn", true);
			inVisibleBtn();

			Invoke("nextBBtn", 0.5f);
		}
	}
	int countBBtn(int btnNum, int tarCt) {
		// Toggles between 0 and 1, so Sp_BBtn_Num needs two sprites.
		tarCt++;
		if(tarCt > 1) {
			tarCt = 0;
		}

		Image_BlueBtn[btnNum].GetComponent<Image>().sprite = Sp_BBtn_Num[tarCt];
		Image_BlueBtn[btnNum].GetComponent<Image>().SetNativeSize();

		return tarCt;
	}
	void nextBBtn() {
		SoundManager.Instance.PlayReceiver();
		Invoke("Btn_R04_Sofa00_02", 1f);
	}
	public void Btn_R04_Sofa00_02() {
		fadeInModule(floor04Zoom02[0], 7);
	}

	//	緑歯車取得・手前処理
	public void Btn_R04_Get_GreenGear_00() {
		if(!getBoolCheck("Item_GreenGear_00")) {
			Image_Get_GreenGear_00.SetActive(false);
			Btn_Get_GreenGear_00.SetActive(false);

			getItem("Item_GreenGear_00");
			// Hint 12 follows the green gear pickup.
			hintManager.setHintCt(12);
		}
	}

	//	緑色扉	
	public void Btn_R03_GreenDoor00_00() {
		// A reopened geared door starts a fresh attempt: the match flag is set again, the count
		// returns to 0 and the lamps are cleared. isBtnGreenDoor is not touched here.
		if(getBoolCheck("checkGDoor")) {
			fadeInModule(floor03Zoom02[0], 1);
		} else if(getBoolCheck("setGGear")) {
			isGDoorPatarn = true;
			btnGDoorCount = 0;

			for(int i = 0;i < imgNumObjGreen.Length;i++) {
				imgNumObjGreen[i].SetActive(false);
			}


			fadeInModule(floor03Zoom01[0], 1);
		} else {
			fadeInModule(floor03Zoom00[1], 1);
		}
	}
	public void Btn_R03_GreenDoor00_01() {
		if(itemManager.getSelectItemName() == "Item_GreenGear_00") {
			delItem("Item_GreenGear_00");
			setBoolCheck("setGGear",true);
			SoundManager.Instance.PlayputPot();
			Set_GreenGear_00.SetActive(true);
			isGDoorPatarn = true;
			Invoke("setGreenGear", 1.2f);
		}
	}
	void setGreenGear() {
		fadeInModule(floor03Zoom01[0], 7);
	}
	/// <summary>
	/// Presses must follow intGDoorAarray. Each press lights the next lamp, so imgNumObjGreen needs
	/// at least eight entries.
	/// </summary>
	public void Btn_R03_GDoor(int btnNum) {
		if(!getBoolCheck("checkGDoor") && isBtnGreenDoor) {
			SoundManager.Instance.PlayPushButtonAudio();

			imgNumObjGreen[btnGDoorCount].SetActive(true);
			if(checkGDoorPatarn(btnNum)) {
				inVisibleBtn();
				setBoolCheck("checkGDoor", true);
				hintManager.setHintCt(13);
				Invoke("delayGDoor", 0.2f);
			}
		}
	}


	void resetGDoor() {
		for(int i = 0;i < imgNumObjGreen.Length;i++) {
			imgNumObjGreen[i].SetActive(false);
		}
		isGDoorPatarn = true;
		isBtnGreenDoor = true;
	}
	/// <summary>
	/// Same scheme as checkRLPatarn, using eight steps. All eight presses are always taken, and a
	/// wrong run resets after 0.4 s.
	/// </summary>
	bool checkGDoorPatarn(int intPatarn) {
		if(intGDoorAarray[btnGDoorCount] != intPatarn) {
			isGDoorPatarn = false;
		}

		if((btnGDoorCount == (intGDoorAarray.Length - 1)) && isGDoorPatarn) {
			return true;
		} else {
			btnGDoorCount++;
		}

		if(btnGDoorCount > (intGDoorAarray.Length - 1)) {
			btnGDoorCount = 0;
			isBtnGreenDoor = false;
			Invoke("resetGDoor", 0.4f);
		}
		return false;
	}
	void delayGDoor() {
		//	BGM（系音声）
		SoundManager.Instance.PlayCoverOpenAudio();
		Invoke("Btn_R03_GreenDoor00_02", 1f);
	}
	public void Btn_R03_GreenDoor00_02() {
		fadeInModule(floor03Zoom02[0], 7);
	}

	//	骨取得処理
	public void Btn_R06_Get_Bone() {
		if(!getBoolCheck("Item_Bone_00")) {
			Image_Get_Bone_00.SetActive(false);
			Btn_Get_Bone_00.SetActive(false);

			getItem("Item_Bone_00");
			// Hint 14 follows the bone pickup.
			hintManager.setHintCt(14);
		}
	}

	//	犬餌ギミック処理
	public void Btn_R00_Dog00_00() {
		// After the goggles are taken, the dog panel shows the fed state.
		if(getBoolCheck("Item_Goggles_00")) {
			fadeInModule(floor00Zoom01[0], 1);
		} else {
			fadeInModule(floor00Zoom00[0], 1);
		}
	}
	public void Btn_R00_Dog00_01() {
		// Giving the bone saves setBone, removes the item and starts the dog chain at code 13.
		if(itemManager.getSelectItemName() == "Item_Bone_00") {
			delItem("Item_Bone_00");
			setBoolCheck("setBone", true);

			//	アドフリ対応したやつ呼ぶ
			Movie_Panel.SetActive(true);
			fadeInModule( Movie_Dog00, 13);
		}
	}
	void movie_Movie_Dog01() {
		fadeInModule( Movie_Dog01, 14 );
	}
	void movie_Movie_Dog02() {
		fadeInModule( Movie_Dog02, 15 );
	}
	void Set_Goggle() {
		Movie_Dog00.SetActive(false);
		Movie_Dog01.SetActive(false);
		Movie_Dog02.SetActive(false);
		Movie_Panel.SetActive(false);
		// The goggles are given and opened in the item panel. The hint becomes 0 without the
		// telescope, 16 with the wrench, and otherwise 15.
		getItem("Item_Goggles_00");
		itemManager.visibleItemPanel("Item_Goggles_00");

		if(!getBoolCheck("Item_Telescope_00")) {
			hintManager.setHintCt(0);
		} else if(getBoolCheck("Item_Wrench_00")) {
			hintManager.setHintCt(16);
		} else {
			hintManager.setHintCt(15);
		}
		roomObjects[0].GetComponent<Image>().sprite = sp_Room00_01;
		fadeInModule(floor00Zoom01[0], 7);
		visibleBtn();
	}
	//	双眼鏡ギミック処理
	public void Btn_R04_RedWindow00_01() {
		// Each coloured window zooms to level 2 only while the telescope is selected.
		if(itemManager.getSelectItemName() == "Item_Telescope_00") {
			fadeInModule(floor04Zoom01[1], 2);
		}
	}
	public void Btn_R05_BlueWindow00_01() {
		if(itemManager.getSelectItemName() == "Item_Telescope_00") {
			fadeInModule(floor05Zoom01[0], 2);
		}
	}
	public void Btn_R06_GreenWindow00_01() {
		if(itemManager.getSelectItemName() == "Item_Telescope_00") {
			fadeInModule(floor06Zoom01[1], 2);
		}
	}

	//	時計ギミック処理
	public void Btn_R06_ClockHand(int btnNum) {
		// Ignored once solved. Button 0 turns Set_ShortHand_00 and any other value turns
		// Set_HourHand_00. Each press adds one step (11 wraps to 0) and rotates the hand by -30
		// degrees, so twelve presses make a full turn.
		if(!getBoolCheck("isOkClock")) {
			SoundManager.Instance.PlayPushButtonAudio();
			GameObject tmpObj;
			if(btnNum == 0) {
				tmpObj = Set_ShortHand_00;
			} else {
				tmpObj = Set_HourHand_00;
			}

			intHandCt[btnNum]++;
			if(intHandCt[btnNum] > 11) {
				intHandCt[btnNum] = 0;
			}
			float tmpNum = tmpObj.transform.eulerAngles.z;
			Vector3 tmpAngle = new Vector3(0,0,tmpNum - 30f);
			tmpObj.transform.eulerAngles = tmpAngle;

			// Solved when the counters read 6 and 3. The flag is saved at once, and the opened
			// clock panel replaces level 1 after 0.8 s.
			if(checkArrayNum(intHandCt, intHandAnsCt)) {
				setBoolCheck("isOkClock", true);
				SoundManager.Instance.PlayCoverOpenAudio();
				zoomDBtn.SetActive(false);
				inVisibleBtn();
				Invoke("Btn_R06_Clock00_01", 0.8f);
			}
		}
	}
	public void Btn_R06_Clock00_00() {
		if(getBoolCheck("isOkClock")) {
			fadeInModule(floor06Zoom01[0], 1);
		} else {
			fadeInModule(floor06Zoom00[0], 1);
		}
	}
	public void Btn_R06_Clock00_01() {
		fadeInModule(floor06Zoom01[0], 7);
	}


	//	鍵道具取得手前処理
	//スパナを取る
	public void Btn_R06_Get_Wrench_00() {
		if(!getBoolCheck("Item_Wrench_00")) {
			Image_Get_Wrench_00.SetActive(false);
			Btn_Get_Wrench_00.SetActive(false);

			getItem("Item_Wrench_00");
			// Picking up the wrench sets the hint by the first unfinished step: 13 for the bone
			// not taken, 14 for the bone not given, 0 for the telescope not taken, and otherwise
			// 16.
			if(!getBoolCheck("Item_Bone_00")) {
				hintManager.setHintCt(13);
			} else if (!getBoolCheck("setBone")) {
				hintManager.setHintCt(14);
			} else if (!getBoolCheck("Item_Telescope_00")) {
				hintManager.setHintCt(0);
			} else {
				hintManager.setHintCt(16);
			}
		}
	}
	//	スパナを使う⇒鍵道具作る
	public void Btn_Item_Goggles_00() {
		// The wrench can be used on the goggles from either side; Btn_Item_Wrench_00 handles the
		// reverse selection. Either route saves isGoggles and runs codes 16 and 17 into
		// nextGoggles.
		if(itemManager.getSelectItemName() == "Item_Wrench_00") {
			setBoolCheck("isGoggles", true);
			//	アドフリ対応したやつ呼ぶ
			Movie_Panel.SetActive(true);
			itemManager.closeItemPanel();
			fadeInModule(Movie_Goggles00, 16);
		}
	}
	void movie_Movie_Goggles01() {
		SoundManager.Instance.PlaySwitchOn();
		fadeInModule( Movie_Goggles01, 17 );
	}
	void nextGoggles() {
		Movie_Goggles00.SetActive(false);
		Movie_Goggles01.SetActive(false);
		Movie_Panel.SetActive(false);

		// The goggles become key part 0. The wrench is removed only if the telescope was also
		// converted (isTelescope), so it stays until both parts exist.
		delItem("Item_Goggles_00");

		getItem("Item_KeyParts00_00");

		itemManager.visibleItemPanel("Item_KeyParts00_00");


		if(getBoolCheck("isTelescope")) {
			delItem("Item_Wrench_00");
		}
		visibleBtn();
	}
	public void Btn_Item_Telescope_00() {
		if(itemManager.getSelectItemName() == "Item_Wrench_00") {
			setBoolCheck("isTelescope", true);
			//	アドフリ対応したやつ呼ぶ
			Movie_Panel.SetActive(true);
			itemManager.closeItemPanel();
			fadeInModule(Movie_Telescope00, 18);
		}
	}
	void movie_Movie_Telescope01() {
		SoundManager.Instance.PlaySwitchOn();
		fadeInModule( Movie_Telescope01, 19 );
	}
	void nextTelescope() {
		Movie_Telescope00.SetActive(false);
		Movie_Telescope01.SetActive(false);
		Movie_Panel.SetActive(false);

		// Mirror of nextGoggles. The telescope becomes key part 1, and the wrench goes only if
		// isGoggles is already set.
		delItem("Item_Telescope_00");

		getItem("Item_KeyParts01_00");

		itemManager.visibleItemPanel("Item_KeyParts01_00");

		if(getBoolCheck("isGoggles")) {
			delItem("Item_Wrench_00");
		}
		visibleBtn();
	}

	public void Btn_Item_Wrench_00() {
		//	スパナを使う
		if(itemManager.getSelectItemName() == "Item_Goggles_00") {
			SoundManager.Instance.PlaySwitchOn();
			setBoolCheck("isGoggles", true);
			//	アドフリ対応したやつ呼ぶ
			Movie_Panel.SetActive(true);
			itemManager.closeItemPanel();
			fadeInModule(Movie_Goggles00, 16);
		} else if(itemManager.getSelectItemName() == "Item_Telescope_00") {
			SoundManager.Instance.PlaySwitchOn();
			setBoolCheck("isTelescope", true);
			//	アドフリ対応したやつ呼ぶ
			Movie_Panel.SetActive(true);
			itemManager.closeItemPanel();
			fadeInModule(Movie_Telescope00, 18);
		}
	}

	//鍵道具を調べる
	public void Btn_Item_KeyParts00_00() {
		// The two key parts combine in either order. The isKeyParts flag makes the small key
		// appear only once.
		if(itemManager.getSelectItemName() == "Item_KeyParts01_00") {
			if(!getBoolCheck("isKeyParts")) {
				SoundManager.Instance.PlaySwitchOn();
				setBoolCheck("isKeyParts", true);
				Invoke("nextKeyParts", 0.4f);
			}
		}
	}
	public void Btn_Item_KeyParts01_00() {
		if(itemManager.getSelectItemName() == "Item_KeyParts00_00") {
			if(!getBoolCheck("isKeyParts")) {
				SoundManager.Instance.PlaySwitchOn();
				setBoolCheck("isKeyParts", true);
				Invoke("nextKeyParts", 0.4f);
			}
		}
	}

	void nextKeyParts() {
		delItem("Item_KeyParts00_00");
		delItem("Item_KeyParts01_00");
		getItem("Item_SmallKey_00");
		// Hint 17 follows the small key.
		hintManager.setHintCt(17);

		itemManager.closeItemPanel();
		itemManager.visibleItemPanel("Item_SmallKey_00");
	}


	//	引き出し開けるギミック処理
	public void Btn_R02_Drawer01_00() {
		// Shows the opened drawer at level 2 once the small key is used, and otherwise the locked
		// one.
		if(getBoolCheck("setSmallKey")) {
			fadeInModule(floor02Zoom02[2], 2);
		} else {
			fadeInModule(floor02Zoom01[2], 2);
		}
	}
	public void Btn_R02_Drawer01_01() {
		// Using the small key once saves setSmallKey and runs codes 33 and 34. nextDrawer01 then
		// swaps in the open drawer with code 8.
		if(itemManager.getSelectItemName() == "Item_SmallKey_00") {
			if(!getBoolCheck("setSmallKey")) {
				delItem("Item_SmallKey_00");
				setBoolCheck("setSmallKey", true);
				//	アドフリ対応したやつ呼ぶ
				Movie_Panel.SetActive(true);
				fadeInModule( Movie_Drawer00, 33);
				//　interactableしてる奴で動画終了時に解除される
			}
		}
	}
	void movie_Movie_Drawer01() {
		SoundManager.Instance.PlayKeyOpen();
		fadeInModule( Movie_Drawer01, 34 );
	}
	void nextDrawer01() {
		Movie_Drawer00.SetActive(false);
		Movie_Drawer01.SetActive(false);
		Movie_Panel.SetActive(false);

		fadeInModule(floor02Zoom02[2], 8);
		visibleBtn();
	}

	//	ボタン取得手前処理
	public void Btn_R02_Get_Button_00() {
		if(!getBoolCheck("Item_Button_00")) {
			Image_Get_Button_00.SetActive(false);
			Btn_Get_Button_00.SetActive(false);

			getItem("Item_Button_00");
			// Hint 18 is set only when both the button and the compass are held, by whichever
			// pickup comes second.
			if(getBoolCheck("Item_Compass_00")) {
				hintManager.setHintCt(18);
			}
		}
	}
	//	羅針盤を取る
	public void Btn_R02_Get_Compass_00() {
		if(!getBoolCheck("Item_Compass_00")) {
			Image_Get_Compass_00.SetActive(false);
			Btn_Get_Compass_00.SetActive(false);
			getItem("Item_Compass_00");
			if(getBoolCheck("Item_Button_00")) {
				hintManager.setHintCt(18);
			}
		}
	}
	//	メーターボタンギミック処理
	public void Btn_R05_Meter00_00() {
		// Panel priority is solved meter first, then button placed, then empty meter.
		if(getBoolCheck("checkMeter")) {
			fadeInModule(floor05Zoom02[0], 1);
		} else {
			if(getBoolCheck("setButton")) {
				fadeInModule(floor05Zoom01[1], 1);
			} else {
				fadeInModule(floor05Zoom00[5], 1);
			}
		}
	}
	public void Btn_R05_Meter00_01() {
		// Placing the button saves setButton and removes it. After 1.2 s, setBtn shows the switch
		// panel with code 7.
		if(itemManager.getSelectItemName() == "Item_Button_00") {
			delItem("Item_Button_00");
			setBoolCheck("setButton", true);

			SoundManager.Instance.PlayputPot();
			Set_Button_00.SetActive(true);
			Invoke("setBtn", 1.2f);
		}
	}
	void setBtn() {
		fadeInModule(floor05Zoom01[1], 7);
	}
	/// <summary>
	/// Last step of the key box animation that starts after the meter is solved (codes 28 and 29).
	/// It hides the animation panels and swaps in the solved meter view.
	/// </summary>
	public void Btn_R05_Meter00_02() {
		Movie_KeyBox00.SetActive(false);
		Movie_KeyBox01.SetActive(false);
		Movie_Panel.SetActive(false);

		visibleBtn();
		fadeInModule(floor05Zoom02[0], 7);
	}

	//	羅針盤ギミック処理
	public void Btn_R00_YellowGem() {
		// Each of the four gems plays its own two-panel compass animation with the compass
		// selected, using codes 20 to 27. Nothing is saved or removed, so it can be replayed.
		if(itemManager.getSelectItemName() == "Item_Compass_00") {
			//	アドフリ対応したやつ呼ぶ
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Compass00_00, 20);
		}
	}
	void movie_Movie_Compass00_01() {
		fadeInModule(Movie_Compass00_01, 21);
	}
	void nextCompass00() {
		// These animation panels are hidden by zeroing their CanvasGroup rather than deactivating
		// them, so they stay active but invisible and ignore input.
		Movie_Compass00_00.GetComponent<CanvasGroup>().interactable = false;
		Movie_Compass00_00.GetComponent<CanvasGroup>().blocksRaycasts = false;
		Movie_Compass00_00.GetComponent<CanvasGroup>().alpha = 0;
		Movie_Compass00_01.GetComponent<CanvasGroup>().interactable = false;
		Movie_Compass00_01.GetComponent<CanvasGroup>().blocksRaycasts = false;
		Movie_Compass00_01.GetComponent<CanvasGroup>().alpha = 0;

		Movie_Panel.SetActive(false);
		visibleBtn();
	}
	public void Btn_R04_RedGem() {
		if(itemManager.getSelectItemName() == "Item_Compass_00") {
			//	アドフリ対応したやつ呼ぶ
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Compass01_00, 22);
		}
	}
	void movie_Movie_Compass01_01() {
		fadeInModule(Movie_Compass01_01, 23);
	}
	void nextCompass01() {
		Movie_Compass01_00.GetComponent<CanvasGroup>().interactable = false;
		Movie_Compass01_00.GetComponent<CanvasGroup>().blocksRaycasts = false;
		Movie_Compass01_00.GetComponent<CanvasGroup>().alpha = 0;
		Movie_Compass01_01.GetComponent<CanvasGroup>().interactable = false;
		Movie_Compass01_01.GetComponent<CanvasGroup>().blocksRaycasts = false;
		Movie_Compass01_01.GetComponent<CanvasGroup>().alpha = 0;

		Movie_Panel.SetActive(false);
		visibleBtn();
	}
	public void Btn_R05_BlueGem() {
		if(itemManager.getSelectItemName() == "Item_Compass_00") {
			//	アドフリ対応したやつ呼ぶ
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Compass02_00, 24);
		}
	}
	void movie_Movie_Compass02_01() {
		fadeInModule(Movie_Compass02_01, 25);
	}
	void nextCompass02() {
		Movie_Compass02_00.GetComponent<CanvasGroup>().interactable = false;
		Movie_Compass02_00.GetComponent<CanvasGroup>().blocksRaycasts = false;
		Movie_Compass02_00.GetComponent<CanvasGroup>().alpha = 0;
		Movie_Compass02_01.GetComponent<CanvasGroup>().interactable = false;
		Movie_Compass02_01.GetComponent<CanvasGroup>().blocksRaycasts = false;
		Movie_Compass02_01.GetComponent<CanvasGroup>().alpha = 0;

		Movie_Panel.SetActive(false);
		visibleBtn();
	}
	public void Btn_R06_GreenGem() {
		if(itemManager.getSelectItemName() == "Item_Compass_00") {
			//	アドフリ対応したやつ呼ぶ
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Compass03_00, 26);
		}
	}
	void movie_Movie_Compass03_01() {
		fadeInModule(Movie_Compass03_01, 27);
	}
	void nextCompass03() {
		Movie_Compass03_00.GetComponent<CanvasGroup>().interactable = false;
		Movie_Compass03_00.GetComponent<CanvasGroup>().blocksRaycasts = false;
		Movie_Compass03_00.GetComponent<CanvasGroup>().alpha = 0;
		Movie_Compass03_01.GetComponent<CanvasGroup>().interactable = false;
		Movie_Compass03_01.GetComponent<CanvasGroup>().blocksRaycasts = false;
		Movie_Compass03_01.GetComponent<CanvasGroup>().alpha = 0;

		Movie_Panel.SetActive(false);
		visibleBtn();
	}
	/// <summary>
	/// Ignored once solved. On success, it saves the flag and hint 19, then after 0.5 s plays the
	/// key box animation.
	/// </summary>
	public void Btn_R05_MeterSwitch(int btnNum) {
		if(!getBoolCheck("checkMeter")) {
			SoundManager.Instance.PlayPushButtonAudio();
			intMeterCt[btnNum] = countMeter(btnNum, intMeterCt[btnNum]);
			if(checkArrayNum(intMeterCt, intMeterAnsCt)) {
				setBoolCheck("checkMeter", true);
				inVisibleBtn();
				hintManager.setHintCt(19);
				Invoke("nextMeter00", 0.5f);
			}
		}
	}
	int countMeter(int btnNum, int tarCt) {
		// Steps 0 to 4, each turning the switch by -30 degrees. A wrap to 0 snaps it to 60
		// degrees, so after a wrap, steps 1 to 4 sit at 30, 0, -30 and -60 degrees.
		tarCt++;
		if(tarCt > 4) {
			tarCt = 0;
		}

		float tmpNum = Image_R05_MeterSwitch[btnNum].transform.eulerAngles.z;
		Vector3 tmpAngle = new Vector3(0,0,tmpNum - 30f);
		if(tarCt == 0) {
			tmpAngle = new Vector3(0,0,60f);
		}

		Image_R05_MeterSwitch[btnNum].transform.eulerAngles = tmpAngle;

		return tarCt;
	}
	void nextMeter00() {
		SoundManager.Instance.PlayReceiver();
		//	アドフリ対応したやつ呼ぶ
		Movie_Panel.SetActive(true);
		fadeInModule(Movie_KeyBox00, 28);
	}
	void movie_Movie_KeyBox01() {
		fadeInModule(Movie_KeyBox01, 29);
	}

	//	キーボックスギミック処理
	public void Btn_R02_KeyBox00_00() {
		// Key box panel priority is solved (Zoom04), then compass placed (Zoom03), then meter
		// solved (Zoom02), and otherwise the initial view (Zoom01). All open at level 2.
		if(getBoolCheck("checkKeyBox")) {
			fadeInModule(floor02Zoom04[0], 2);
		} else {
			if(getBoolCheck("setCompass")) {
				fadeInModule(floor02Zoom03[0], 2);
			} else {
				if(getBoolCheck("checkMeter")) {
					fadeInModule(floor02Zoom02[3], 2);
				} else {
					fadeInModule(floor02Zoom01[3], 2);
				}
			}
		}
	}
	public void Btn_R02_SetCompass() {
		// Placing the compass saves setCompass and hint 20 and removes the item. After 1.4 s the
		// dial panel replaces level 2 with code 8.
		if(itemManager.getSelectItemName() == "Item_Compass_00") {
			delItem("Item_Compass_00");
			setBoolCheck("setCompass", true);

			Set_Compass_00.SetActive(true);
			SoundManager.Instance.PlayPutCupAudio();
			hintManager.setHintCt(20);
			Invoke("Btn_R02_KeyBox00_02", 1.4f);
		}
	}
	public void Btn_R02_KeyBox00_02() {
		fadeInModule(floor02Zoom03[0], 8);
	}
	/// <summary>
	/// Ignored once solved. Each press steps one of six dials, and success saves the flag and hint
	/// 21 and swaps in the open box after 0.5 s and then 1 s.
	/// </summary>
	public void Btn_R02_KeyBoxAlpha(int btnNum) {
		if(!getBoolCheck("checkKeyBox")) {
			SoundManager.Instance.PlayPushButtonAudio();
			intKeyBoxCt[btnNum] = countKeyBoxAlpha(btnNum, intKeyBoxCt[btnNum]);

			if(checkArrayNum(intKeyBoxCt, intKeyBoxAnsCt)) {
				setBoolCheck("checkKeyBox", true);
				inVisibleBtn();

				Invoke("nextKeyBox", 0.5f);
				hintManager.setHintCt(21);
			}
		}
	}
	int countKeyBoxAlpha(int btnNum, int tarCt) {
		// Steps 0 to 5, so Sp_KeyBox_Alpha needs six sprites. From 0, the answer {5,2,0,3,4,2}
		// needs 5, 2, 0, 3, 4 and 2 presses.
		tarCt++;
		if(tarCt > 5) {
			tarCt = 0;
		}

		Image_KeyBoxAlpha[btnNum].GetComponent<Image>().sprite = Sp_KeyBox_Alpha[tarCt];
		Image_KeyBoxAlpha[btnNum].GetComponent<Image>().SetNativeSize();

		return tarCt;
	}
	void nextKeyBox() {
		SoundManager.Instance.PlayReceiver();
		Invoke("Btn_R02_KeyBox00_03", 1f);
	}
	public void Btn_R02_KeyBox00_03() {
		fadeInModule(floor02Zoom04[0], 8);
	}

	//	扉の鍵を取る手前処理
	public void Btn_R02_Get_LastKey_00() {
		if(!getBoolCheck("Item_LastKey_00")) {
			Image_Get_LastKey_00.SetActive(false);
			Btn_Get_LastKey_00.SetActive(false);

			getItem("Item_LastKey_00");
		}
	}
	//	扉ギミック処理
	public void Btn_R00_Door00_01() {
		// With the last key selected, it saves isSetLastKey and runs codes 30, 31 and 32 through
		// nextDoor into Btn_R00_End. With any other item, only the locked sound plays.
		if(itemManager.getSelectItemName() == "Item_LastKey_00") {
			setBoolCheck("isSetLastKey", true);
			//	アドフリ対応したやつ呼ぶ
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Door00, 30);
		} else {
			SoundManager.Instance.PlayDoNotOpenAudio();
		}
	}
	void movieMovie_Door01() {
		SoundManager.Instance.PlayKeyOpen();
		fadeInModule( Movie_Door01, 31 );
	}
	void nextDoor() {
		Movie_Panel.SetActive(false);
		Movie_Door00.SetActive(false);
		Movie_Door01.SetActive(false);

		SoundManager.Instance.PlayOpenDoorAudio();
		// Code 32 opens the door view and calls Btn_R00_End 1.4 s later.
		fadeInModule(floor00Zoom01[1], 32 );
	}

	public void Btn_R00_End() {
		// Asks FadeManager to load CreditScene with a 1.2 s value, then sets the HappyEnd flag in
		// PlayerPrefs.
		FadeManager.Instance.LoadScene("CreditScene", 1.2f);
		PlayerPrefs.SetInt("HappyEnd", 1);
	}
}
