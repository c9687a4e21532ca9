using UnityEngine;

public class saveSettings : MonoBehaviour {
public UISlider gravities;
public UISlider accelerations;
public UISlider topSpeed;
private float gravityValue;
private float accelValue;
private float topValue;
private string debugString;
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Only returns to the menu. The sliders save their own values to PlayerPrefs.
	/// </summary>
	void OnClick()
	{
		Application.LoadLevel("menu");
	}
}
