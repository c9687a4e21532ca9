/*
 * Opens the game's store page through a market URL when clicked.
 */
using UnityEngine;

public class rateButton : MonoBehaviour {
	void OnClick()
	{
		Application.OpenURL("market://details?id=com.TelvaVex.JetpackGuy");
	}
}
