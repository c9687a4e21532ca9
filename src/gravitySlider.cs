using UnityEngine;
public class gravitySlider : MonoBehaviour {
public UILabel sliderText;
UISlider slider;
private float gravityBoost;
	// Use this for initialization
	void Start () {
	
	slider = this.GetComponent<UISlider>();
		// OnValueChange below updates and saves gravityBoost whenever the slider moves, the restore included.
		slider.onValueChange += OnValueChange;
		slider.sliderValue = PlayerPrefs.GetFloat("gravityBoost", gravityBoost);
		sliderText.text = "" + PlayerPrefs.GetFloat("gravityBoost", gravityBoost);
		
	}
	
	// Update is called once per frame
	void Update () {
	sliderText.text = ""+gravityBoost;
	}
	
	
void OnDestroy()
{
		// Saves the last value again when the slider goes away.
		PlayerPrefs.SetFloat("gravityBoost", gravityBoost);
	}

	float OnValueChange(float val)
	{ 
	// Rounds to two decimals, e.g. 0.456 -> 45.6 -> 46 -> 0.46.
	gravityBoost = Mathf.Round(val*100f)/100f;

PlayerPrefs.SetFloat("gravityBoost", gravityBoost);
		return gravityBoost;
	}
}
