/*
 * Loads the scene named by lvlToLoad when clicked.
 */
using UnityEngine;

public class loadButton : MonoBehaviour {
public string lvlToLoad = "optimizedMainGame";
	void OnClick()
	{
		Application.LoadLevel(lvlToLoad);
	}
}
