/*
 * Holds the player state that other scripts share through playerer: score, highscore, remaining
 * body parts and the dead flag. Each frame, dead is set once diesCount reaches 0 or below. Death
 * then, unless godMode is on, spawns an explosion, plays the sound and destroys the dies and
 * leImmortals objects and the player itself.
 */
using UnityEngine;

public class player : MonoBehaviour {
	public static player playerer;
public bool godMode;
public bool pipesMvoing = true;
public GameObject[] dies;
public GameObject[] leImmortals;
public int diesCount = 4;
public bool dead = false;
public ParticleEmitter playerExplosion;
	
public int scoreCount = 0;
public int highscoreCount = 0;
public GameObject HighScores;
UILabel high;
public GameObject Score;
UILabel score;
public GameObject explosionSound;
AudioSource explosion;
	
void Awake()
	{ //retrieve highscore
		// Loads the saved highscore, defaulting to 0, before any Start runs.
		highscoreCount = PlayerPrefs.GetInt("highscore", highscoreCount);
		playerer = this;
	}
	//push highscore to storage
	void OnDestroy()
	{
	PlayerPrefs.SetInt("highscore",highscoreCount);
	}
	// Use this for initialization
	void Start () {
	if(Score!=null)
		{
			score = Score.GetComponent<UILabel>();
		}
	// explosionSound must be assigned. Score may be null, and then the label is skipped.
	explosion = explosionSound.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	deathParts();
	
		if(Score != null)
		{
			score.text = "" + scoreCount;
		}
	Death ();
	if(scoreCount>highscoreCount)
		{
			highscoreCount = scoreCount;
			// Saved at once and again in OnDestroy. For example, score 12 over highscore 11 writes
			// 12 immediately.
			PlayerPrefs.SetInt("highscore", highscoreCount);
		}
	}
	void deathParts()
	{
		if(diesCount<=0)
		{
			dead = true;
		}
	}
void TiltFunc()
	{
	}
	void Death()
	{
		bool exploded = false;
// With godMode on, the player survives even when dead is true.
if(dead == true && godMode == false) 
		{
			if(exploded == false)
			{
					Instantiate(playerExplosion,transform.position, Quaternion.identity);
			exploded= true;
		}
		explosion.Play ();
		foreach(GameObject child in dies)
		{
			if(child!=null)
			{
				Destroy (child);
			}
		}
		foreach(GameObject child in leImmortals)
		{
			if(child != null)
			{
				Destroy (child);
			}
		}
		// Once destroyed, player.playerer compares equal to null, which other scripts check.
		Destroy (this.gameObject);
		}
		
	}
}
