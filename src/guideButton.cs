/*
 * Each click flips sceneControls.controls.showGuides between true and false.
 */
using UnityEngine;

public class guideButton : MonoBehaviour {
void OnClick()
	{
		if(sceneControls.controls.showGuides==false)
			{
				sceneControls.controls.showGuides = true;
			}
		else if(sceneControls.controls.showGuides == true)
			sceneControls.controls.showGuides = false;
	}
}
