using UnityEngine;

public class scoreRetrieve : MonoBehaviour {
UILabel scoreLabel;
	// Use this for initialization
	void Start () {
		scoreLabel = this.GetComponent<UILabel>();
		// Reads player.playerer in Start, so the player must still exist when this label starts.
		scoreLabel.text = "Score : " + player.playerer.scoreCount;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
