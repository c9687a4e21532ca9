using UnityEngine;

public class settingsButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnClick()
	{
		// Toggles between the menu and settings scenes. From any other scene it does nothing.
		if(Application.loadedLevelName == "settings")
		Application.LoadLevel ("menu");
		else if(Application.loadedLevelName == "menu")
		Application.LoadLevel ("settings");
	}
	void OnDestroy()
	{
	}
}
