// Stand-in for the ad banner plugin: not the ad service. It keeps whether the banner shows and prints
// when that changes.
using UnityEngine;

public class AdMobPlugin {
	public bool shown;
	public void ShowBanner() {
		if (!shown) {
			Debug.Log("banner shown");
		}
		shown = true;
	}
	public void HideBanner() {
		if (shown) {
			Debug.Log("banner hidden");
		}
		shown = false;
	}
}
