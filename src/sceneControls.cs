using UnityEngine;

public class sceneControls : MonoBehaviour {
public static sceneControls controls;
public GameObject plays;
public GameObject gameOvers;
public GameObject playerMan;
public GameObject background1;

public float extraCount=0f;
public float pipeSpeed = -0.06F;
public float pipeSpeedLimit =-0.075f;
public float pipemaxMax = -0.1f;
public float rockSpeed = -0.05f;
public float direction=1f; //i am the king of calling it by this name
private movement backScript;
public bool mute = false;

public float deathTimer =2f;
private float deadCount = 0f; //countdown to gameover
public bool showGuides = false;

	private bool allowIncrease = true; //begin speed shift, always

	//enemies
	[HideInInspector]
	public float enemySpins = 0;
	[HideInInspector]
	public float enemyMover = 0;
	public float enemyTimeMin = 1f;
	public float enemyTimeMax = 3f;
	public float enemySpinFactor = 200f;
	public float enemyMoveFactor = 1.5f;

	void Start () {	
	
	}
	void Awake()
	{
		controls = this;
		// The int overload returns 0, 1 or 2, so direction starts at 1 in two of three runs.
		float randomizer = Random.Range(0,3);
		if(randomizer <=1.5)
		{
			direction = 1f;
		}
		else
		{
			direction = -1f;
		}

	
	}
	// Update is called once per frame
	void FixedUpdate () {
	//to appease varying speeds, also scrollsense
		enemyMover = pipeSpeed * enemyMoveFactor;
		enemySpins = enemyMover * enemySpinFactor;
	}

	void Update()
	{

		// Rocks always follow the current pipe speed.
		rockSpeed = pipeSpeed;
		if(Input.GetKey(KeyCode.Escape))
		{
			// The build index decides what Escape does: 2 goes to the menu, 1 quits, 3 goes back
			// to index 1.
			if(Application.loadedLevel ==2)
			Application.LoadLevel ("menu");
			else if(Application.loadedLevel ==1)
				Application.Quit();
			else if(Application.loadedLevel ==3)
				Application.LoadLevel(1);
		}
					// Game over comes deathTimer seconds (2) after the player object is gone, and
					// is called every frame from then on.
					if(playerMan == null)
		{
			deadCount += Time.deltaTime;
			if(deadCount >=deathTimer)
			{
				gameOver();
			}
		}
		if(player.playerer.dead == true)
		{
			Persistent.persistent.allowAdds = true;
			Persistent.persistent.admob.ShowBanner();
		}
	}
	public void speedChange()
	{
		// True only at scores of 100, 200 and so on, while pipeSpeed is above pipemaxMax (-0.1).
		if(player.playerer.scoreCount%100 ==0 && -1f*pipeSpeed < -1f*pipemaxMax && player.playerer.scoreCount >99)
		{
			allowIncrease = true;
		}
		else{
			allowIncrease = false;
		}
		if(allowIncrease == true)
		{
			// Example: -0.075 becomes -0.08 at score 100. extraCount resets so the next speed
			// steps start small again.
			pipeSpeedLimit += -0.005f;
			extraCount = 0f;
			Debug.Log (pipeSpeedLimit);
		}
	} //end speeds
	public void gameOver()
	{
		// Everything that reads these speeds every frame stops scrolling.
		pipeSpeed = 0f;
		rockSpeed = 0f;
		gameOvers.gameObject.SetActive (true);
		plays.gameObject.SetActive (false);
	}
}
