/*
 * Starts the slider at its midpoint and logs its value on each frame where the value has changed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderScript : MonoBehaviour {
	public Slider slider;
	float level;

	void Start () {
		slider.value = 0.5f;
		level = slider.value;
	}

	void Update () {
		if (slider.value != level) {
			level = slider.value;
			Debug.Log ("lever"+slider.value);
		}
	}
}
