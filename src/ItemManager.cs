/*
 * Runs a five-slot item inventory whose contents persist in PlayerPrefs under the keys item0 to
 * item4. Start rebuilds the slots from those keys, and setItemList and delItemList add and remove
 * items. The pushItemBtn handlers drive a per-slot state machine through checkBtnItem: the first
 * tap selects a slot, the second opens a detail panel with a description, and the third closes it.
 * While the panel is open, any ads that GameManager reports as shown are hidden, and
 * closeItemPanel shows them again.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class ItemManager : MonoBehaviour {
    /// <summary>
    /// Per-slot tap state: NO_SELECT is a dimmed button, SELECT is a highlighted one, and
    /// ITEM_PANEL means that slot's detail panel is open.
    /// </summary>
    public enum btnState
    {
        NO_SELECT=0,
        SELECT,
        ITEM_PANEL
    };

    /// <summary>
    /// Slot indices 0 to 4, plus noBtn, which marks that no slot is selected.
    /// </summary>
    private enum selectBtn
    {
        btn00=0,
        btn01,
        btn02,
        btn03,
        btn04,
        noBtn
    };
    
    /// <summary>
    /// Fixed at five entries, but the loops bounded by ItemListButton.Length also index this array
    /// and strItemNum, so at most five buttons fit.
    /// </summary>
    btnState[] StateBtn=new btnState[5];
    selectBtn selectBtnNum = selectBtn.noBtn;
    selectBtn[] setBtnNum = new selectBtn[] {
        selectBtn.btn00,
        selectBtn.btn01,
        selectBtn.btn02,
        selectBtn.btn03,
        selectBtn.btn04,
        selectBtn.noBtn};

    public GameObject ItemPanel;
    public GameObject itemBackPanel;
    public GameObject ItemImagePanel;

    private string selectSpriteName = string.Empty;

    /// <summary>
    /// Every item sprite that can be placed in a slot, looked up by sprite name.
    /// </summary>
    public Sprite[] ItemSprite;
    /// <summary>
    /// Detail panels, each matched to an item when its GameObject name equals the item's sprite
    /// name.
    /// </summary>
    public GameObject[] ItemTargetPanel;
    public GameObject[] ItemListButton; 
    public GameObject GameObj;
	private GameManager gameManager;
	public HintManager hintManager;

    private GameObject selectItemPanel;

    private bool isFadeIn;
    private float alfa;
    private float fadeSpeed = 0.01f;

    public GameObject TextBox;
    public GameObject Text;

    /// <summary>
    /// One PlayerPrefs key per slot, each storing the sprite name held in that slot.
    /// </summary>
    private string[] strItemNum = 
        new string[] {	"item0",
                        "item1",
                        "item2",
                        "item3",
                        "item4"};
						
	/// <summary>
	/// Set when visibleItemPanel hides the matching ad, so that closeItemPanel knows which ads to
	/// show again.
	/// </summary>
	private bool itemAdfuri1;
	private bool itemAdfuri2;
	private bool itemAdfuri3;
		

    void Start()
    {
		gameManager = GameObj.GetComponent<GameManager>();

        // All slots start hidden, and setItemList reactivates the ones it fills.
        for (int i = 0; i < ItemListButton.Length; i++)
        {
            ItemListButton[i].SetActive(false); 
        }

        // Saved items are reloaded in key order into the first free slot, so gaps close up: if
        // only item2 was saved, it lands in slot 0 and is re-saved as item0.
        for (int i = 0; i < strItemNum.Length; i++)
        {
            if (PlayerPrefs.GetString(strItemNum[i], string.Empty) != string.Empty)
            {
                string tarStr = PlayerPrefs.GetString(strItemNum[i]);
                // The key is deleted before setItemList writes again; if the delete came after, an
                // item returning to its own slot would lose the key it had just rewritten.
                PlayerPrefs.DeleteKey(strItemNum[i]);
                setItemList(tarStr);
            }
        }
		
    }

    /// <summary>
    /// Advances the tapped slot's state. Selecting a slot first dims and resets any previously
    /// selected one, so only one slot is highlighted at a time.
    /// </summary>
    private void checkBtnItem(int btnNum)
    {        
        switch (StateBtn[btnNum])
        {
            case btnState.NO_SELECT:
                if (selectBtnNum != selectBtn.noBtn)
                {
                    StateBtn[(int)selectBtnNum] = btnState.NO_SELECT;
                    ItemListButton[(int)selectBtnNum].GetComponent<Image>().color = new Color(255,255,255,0.4f);
                }                
                StateBtn[btnNum] = btnState.SELECT;
                ItemListButton[btnNum].GetComponent<Image>().color = new Color(255, 255, 255, 1f);
                selectSpriteName = ItemListButton[btnNum].GetComponent<Image>().sprite.name;
                selectBtnNum = setBtnNum[btnNum];
                break;
            // closeItemPanel resets every slot to NO_SELECT and empties selectSpriteName, so
            // ITEM_PANEL has to be set after that call.
            case btnState.SELECT:
                closeItemPanel();
                visibleItemPanel(ItemListButton[btnNum].GetComponent<Image>().sprite.name);
                StateBtn[btnNum] = btnState.ITEM_PANEL;

                break;
            case btnState.ITEM_PANEL:
                closeItemPanel();
                StateBtn[btnNum] = btnState.NO_SELECT;
                selectBtnNum = selectBtn.noBtn;
                break;
        }
    }

    public void pushItemBtn00()
    {
        checkBtnItem(0);
    }

    public void pushItemBtn01()
    {
        checkBtnItem(1);
    }

    public void pushItemBtn02()
    {
        checkBtnItem(2);
    }

    public void pushItemBtn03()
    {
        checkBtnItem(3);
    }

    public void pushItemBtn04()
    {
        checkBtnItem(4);
    }

    /// <summary>
    /// Puts the named item into the first slot whose Image has no sprite, dims it, and saves the
    /// name under that slot's key. If the name matches no ItemSprite entry, or every slot is full,
    /// nothing changes. A name that is already held fills another slot, and the return stops the
    /// search after one item.
    /// </summary>
    public void setItemList(string targetStr)
    {
        for (int i = 0; i < ItemListButton.Length; i++)
        {
            if (ItemListButton[i].GetComponent<Image>().sprite == null)
            {
                for (int j = 0; j < ItemSprite.Length; j++)
                {
                    if (ItemSprite[j].name == targetStr)
                    {
                        Resources.UnloadUnusedAssets();        
                        StateBtn[i] = btnState.NO_SELECT;                
                        ItemListButton[i].SetActive(true);
                        ItemListButton[i].GetComponent<Image>().sprite = ItemSprite[j];
                        ItemListButton[i].GetComponent<Image>().color = new Color(255, 255, 255, 0.4f);
                        PlayerPrefs.SetString(strItemNum[i],targetStr);
                        PlayerPrefs.Save();
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows the detail overlay for the item whose sprite name is targetStr. Any ad that
    /// GameManager reports as shown is hidden and flagged first.
    /// </summary>
    public void visibleItemPanel(string targetStr)
    {
        ItemPanel.SetActive(true);
        itemBackPanel.SetActive(true);
		
		
		if(gameManager.getNowAdfuri()){
			itemAdfuri1 = true;
            gameManager.setNowAdfuri1(false);	
            AdfurikunUtility.instance.hideCustomSizeAd(gameManager.getAd1());
		}
		
		if(gameManager.getNowAdfuri2()){
			itemAdfuri2 = true;
            gameManager.setNowAdfuri2(false);				
            AdfurikunUtility.instance.hideCustomSizeAd(gameManager.getAd2());
		}
		
		if(gameManager.getNowAdfuri3()){
			itemAdfuri3 = true;
			gameManager.setNowAdfuri3(false);            
		    AdfurikunUtility.instance.hideCustomSizeAd(gameManager.getAd3());
		}		

        // Only the first panel with a matching name is shown. If none matches, the overlay stays
        // open with no panel and no text.
        for (int i = 0; i < ItemTargetPanel.Length; i++)
        {
            if (ItemTargetPanel[i].name == targetStr)
            {
                ItemTargetPanel[i].SetActive(true);
                selectItemPanel = ItemTargetPanel[i];

                TextBox.SetActive(true);

                switch (targetStr)
                {
                    case "Item_BlueGear_00":
                        Text.GetComponent<Text>().text = "青の歯車だ。";
                        break;
                    case "Item_Bone_00":
                        Text.GetComponent<Text>().text = "金貨だ。";
                        break;
                    case "Item_Button_00":
                        Text.GetComponent<Text>().text = "何かのボタンだ。";
                        break;
                    case "Item_Compass_00":
                        Text.GetComponent<Text>().text = "何かの測定器だ。";
                        break;
                    case "Item_Goggles_00":
						// The first view of the goggles sets the firstGoggle flag and shows the
						// receiving message; later views show the plain description.
						if(getBoolCheck("firstGoggle")){
							Text.GetComponent<Text>().text = "ゴーグルだ。";
						}else{							
							setBoolCheck("firstGoggle",true);
							Text.GetComponent<Text>().text = "ゴーグルをもらった。";
						}
                        break;
                    case "Item_GreenGear_00":
                        Text.GetComponent<Text>().text = "緑の歯車だ。";
                        break;
                    case "Item_KeyParts00_00":
                        Text.GetComponent<Text>().text = "何かの部品だ。";
                        break;
                    case "Item_KeyParts01_00":
                        Text.GetComponent<Text>().text = "何かの部品だ。";
                        break;
                    case "Item_Knife_00":
                        Text.GetComponent<Text>().text = "鉱石のナイフだ。";
                        break;                        
                    case "Item_LastKey_00":
                        Text.GetComponent<Text>().text = "どこかの鍵だ。";
                        break;  
                    case "Item_Lightbulb_00":
                        Text.GetComponent<Text>().text = "電球だ。";
                        break;
                    case "Item_RedGear_00":
                        Text.GetComponent<Text>().text = "赤の歯車だ。";
                        break;
                    case "Item_SmallKey_00":
                        Text.GetComponent<Text>().text = "小さな鍵だ。";
                        break;
                    case "Item_Statue00_00":
                        Text.GetComponent<Text>().text = "ロボットの上半身だ。";
                        break;
                    case "Item_Statue01_00":
                        Text.GetComponent<Text>().text = "ロボットの下半身だ。";
                        break;
                    case "Item_StatueAll_00":
                        Text.GetComponent<Text>().text = "ロボットだ。";
                        break;
                    case "Item_Telescope_00":
                        Text.GetComponent<Text>().text = "望遠鏡だ。";
                        break;
                    case "Item_Wrench_00":
                        Text.GetComponent<Text>().text = "レンチだ。";
                        break;
                }

                break;
            }
        }
    }

    /// <summary>
    /// Plays the move sound, then closes the panel.
    /// </summary>
    public void pushCloseBtn()
    {
        SoundManager.Instance.PlaymoveAudio();
        closeItemPanel();
    }

    /// <summary>
    /// Shows again any ads hidden by visibleItemPanel, hides the overlay and every detail panel,
    /// empties the text, and resets all slots to dimmed NO_SELECT with no selected sprite name.
    /// </summary>
    public void closeItemPanel()
    {
		
		if(itemAdfuri1){
			itemAdfuri1 = false;
			gameManager.setNowAdfuri1(true);	
			AdfurikunUtility.instance.showCustomSizeAd(gameManager.getAd1());
		}
		
		if(itemAdfuri2){
			itemAdfuri2 = false;
			gameManager.setNowAdfuri2(true);
			AdfurikunUtility.instance.showCustomSizeAd(gameManager.getAd2());
		}
		
		if(itemAdfuri3){
			itemAdfuri3 = false;
			gameManager.setNowAdfuri3(true);
			AdfurikunUtility.instance.showCustomSizeAd(gameManager.getAd3());
		}
		
        ItemImagePanel.GetComponent<Image>().sprite = null;

        ItemPanel.SetActive(false);
        itemBackPanel.SetActive(false);
        Text.GetComponent<Text>().text = string.Empty;
        TextBox.SetActive(false);

        selectItemPanel = null;

        for (int i = 0; i < ItemTargetPanel.Length; i++)
        {
            ItemTargetPanel[i].SetActive(false);
        }

        for (int i = 0; i < ItemListButton.Length; i++)
        {
            StateBtn[i] = btnState.NO_SELECT;
            ItemListButton[i].GetComponent<Image>().color = new Color(255, 255, 255, 0.4f);

            selectSpriteName = string.Empty;
        }
    }

    /// <summary>
    /// Removes the first slot whose sprite name equals targetName. It hides the slot, clears its
    /// sprite so setItemList can refill it, drops the selection if that slot was selected, and
    /// deletes its key. Later slots do not shift, so the gap stays until the next Start compacts
    /// the list.
    /// </summary>
    public void delItemList(string targetName)
    {        
        for (int i = 0; i < ItemListButton.Length; i++)
        {
            if (ItemListButton[i].GetComponent<Image>().sprite != null)
            {
                if (ItemListButton[i].GetComponent<Image>().sprite.name == targetName)
                {
                    ItemListButton[i].SetActive(false);
                    ItemListButton[i].GetComponent<Image>().sprite = null;
                    ItemListButton[i].GetComponent<Image>().color = new Color(255, 255, 255, 0.4f);
                    if (i == (int)selectBtnNum)
                    {
                        selectSpriteName = string.Empty;
                        selectBtnNum = selectBtn.noBtn;
                    }
                    PlayerPrefs.SetString(strItemNum[i], string.Empty);
                    PlayerPrefs.DeleteKey(strItemNum[i]);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Linear search of ItemSprite by name; returns null when nothing matches.
    /// </summary>
    private Sprite getSprite(string tarSpriteName)
    {
        Sprite SpriteObj = null;

        for (int i = 0; i < ItemSprite.Length; i++)
        {
            if (ItemSprite[i].name == tarSpriteName)
            {
                SpriteObj = ItemSprite[i];
                break;
            }
        }
        return SpriteObj;
    }

    public string getSelectItemName()
    {
        return selectSpriteName;
    }
	
	
    /// <summary>
    /// Returns true when every element of checkTarArray equals the element at the same index of
    /// checkAnsArray. The loop runs over checkTarArray, so checkAnsArray must be at least as long,
    /// and any extra elements are ignored: {1,2} checked against {1,2,3} gives true.
    /// </summary>
    private bool checkArrayNum(int[] checkTarArray,int[] checkAnsArray){
		int i = 0;
        bool checkFlg = true;
        foreach(int s in checkTarArray){
            if(s != checkAnsArray[i]){
                checkFlg = false;
            }
            i++;
        }
        return checkFlg;
	}	
	
	
	/// <summary>
	/// A missing key reads as 0, so flags that were never set count as false.
	/// </summary>
	bool getBoolCheck(string strBoolName){
		if(PlayerPrefs.GetInt(strBoolName)==1){
			return true;
		}else{
			return false;
		}
	}
	
	//アイテムの取得状態をセットする
	void setBoolCheck(string strBoolName,bool isTar){
		if(isTar){
			PlayerPrefs.SetInt(strBoolName,1);
		}else{
			PlayerPrefs.SetInt(strBoolName,0);
		}
	}
	
	/// <summary>
	/// Public copies of getBoolCheck and setBoolCheck that use the same 1/0 encoding.
	/// </summary>
	public bool getBoolCheck1(string strBoolName){
		if(PlayerPrefs.GetInt(strBoolName)==1){
			return true;
		}else{
			return false;
		}
	}
	
	public void setBoolCheck1(string strBoolName,bool isTar){
		if(isTar){
			PlayerPrefs.SetInt(strBoolName,1);
		}else{
			PlayerPrefs.SetInt(strBoolName,0);
		}
	}
	

}
