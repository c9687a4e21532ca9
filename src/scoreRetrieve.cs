using UnityEngine;

public class scoreRetrieve : MonoBehaviour {
UILabel textset;
	// Use this for initialization
	void Start () {
		textset = this.GetComponent<UILabel>();
		// Reads player.playerer in Start, so the player must still exist when this label starts.
		textset.text = "Score : " + player.playerer.scoreCount;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
