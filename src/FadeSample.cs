/*
 * Button handler that asks FadeManager to load Scene1, passing 1.0 as the second argument.
 */
using UnityEngine;

public class FadeSample : MonoBehaviour {

    public void FadeScene()
    {
        FadeManager.Instance.LoadScene("Scene1", 1.0f);

    }
	
}
