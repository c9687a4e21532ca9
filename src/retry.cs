/*
 * On click, sets the Persistent hide flags, empties both objectPooler lists, then loads lvlToLoad.
 */
using UnityEngine;

public class retry : MonoBehaviour {
public string lvlToLoad = "Main";
	void OnClick () {
		Persistent.persistent.hideNow=true;
		Persistent.persistent.hidden = true;
		objectPooler.pooler.pooledSpikes.Clear();
		objectPooler.pooler.pooledRoofs.Clear();
		Application.LoadLevel(lvlToLoad);
	}

}
