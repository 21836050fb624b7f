/*
 * Handles a memory-warning message by logging it, forcing a garbage collection, and then unloading
 * assets that are no longer referenced.
 */
using System;
using UnityEngine;

public class MemoryWarningReciever : MonoBehaviour
{
	public void DidReceiveMemoryWarning(string message)
	{
		Debug.Log("メモリやばいってよ:"+message);

		// GCしてやる
		Debug.Log("GCするよ");
		System.GC.Collect();

		// 不要なメモリ削除してやる
		Debug.Log("使ってなさそうなアセットを開放するよ");
		Resources.UnloadUnusedAssets();
	}
}
