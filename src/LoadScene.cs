/*
 * When the scene starts, a coroutine loads the game scene asynchronously. Once per frame it copies
 * the load progress into a slider, stopping when loading completes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadScene : MonoBehaviour {
    AsyncOperation async;
    public Slider slider;

	// Use this for initialization
	void Start () {
        StartCoroutine("LoadData");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator LoadData()
    {
        async = SceneManager.LoadSceneAsync("Scenes/GameScene");
        while(!async.isDone){
            slider.value = async.progress;
            yield return null;
        }
    }
}
