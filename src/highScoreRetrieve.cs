using UnityEngine;

public class highScoreRetrieve : MonoBehaviour {
private int highScore; //should match player highScore
UILabel highScoreLabel; 

	// Use this for initialization
void Awake()
	{
		// Label is fetched in Awake so Start can write to it.
		highScoreLabel = this.GetComponent<UILabel>(); //ref
	}
	
	void Start () {
		
		// Reads the same "highscore" key that player saves, or 0 if none is stored.
		highScore = PlayerPrefs.GetInt("highscore", highScore);//pass highscore from player, if it exists
	highScoreLabel.text= "Highscore : " + highScore; //display	
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
