/*
 * Binds the slider to the saved maxJetBoost value, defaulting to 0. Start subscribes
 * OnValueChange, then restores the slider and label from PlayerPrefs. Each change is rounded and
 * saved, Update shows the rounded value, and OnDestroy saves it again.
 */
using UnityEngine;
public class topSpeedSlider : MonoBehaviour {
public UILabel sliderText;
UISlider slider;
private float topSpeedBoost;
	// Use this for initialization
	void Start () {
		
		slider = this.GetComponent<UISlider>();
		slider.onValueChange += OnValueChange;
		slider.sliderValue = PlayerPrefs.GetFloat("maxJetBoost", topSpeedBoost);
		sliderText.text = "" + PlayerPrefs.GetFloat("maxJetBoost", topSpeedBoost);
	}
	
	// Update is called once per frame
	void Update () {
		sliderText.text = ""+topSpeedBoost;
	}
	void OnDestroy()
	{
		PlayerPrefs.SetFloat("maxJetBoost", topSpeedBoost);
	}
	
	float OnValueChange(float val)
	{ 
	// Same two-decimal rounding, e.g. 0.123 -> 12.3 -> 12 -> 0.12.
	topSpeedBoost = Mathf.Round(val*100f)/100f;
		
		PlayerPrefs.SetFloat("maxJetBoost", topSpeedBoost);
		return topSpeedBoost;
	}
}
