/*
 * Scene-wide MysteryManager, with checks that tell whether a given item name is the one a puzzle
 * accepts.
 */
using UnityEngine;
using UnityEngine.UI;

public class MysteryManager: MonoBehaviour {
    private static MysteryManager instance;
    /// <summary>
    /// Found lazily on first access and cached; if the scene has none, it logs an error and returns
    /// null.
    /// </summary>
    public static MysteryManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (MysteryManager)FindObjectOfType(typeof(MysteryManager));
                if (instance == null)
                {
                    Debug.LogError("MysteryManager Instance Error");
                }
            }
            return instance;
        }
    }

	public bool isZoom_Door_00(string itemName)
	{
		bool bRet = false;
		if (itemName=="Item_DoorKey_00")
		{
			bRet = true;
		}
		return bRet;
	}

	public bool isZoom_Machine_00_Shine(string itemName)
	{
		bool bRet = false;
		if (itemName=="Item_Mugcup_01")
		{
			bRet = true;
		}
		return bRet;
	}
}
