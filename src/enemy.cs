using UnityEngine;

public class enemy : MonoBehaviour {
private float enemySpeed; //the speed at which pipes scroll
private float direction = 1f; //what direction they are moving by default
private float moveSpeed = 0.03f; //the 'base' speed of the pipes
private float colorFactor = 0.5f; //base coloring factor, used for colorful enemies which move at different speeds
	
	// Use this for initialization
	void Start () {
	// The tag picks the vertical speed multiplier. Any other tag keeps 0.5.
	if(tag == "badBlues")
		{
			colorFactor = 1f;
		}
		else if(tag=="badGreens")
		{
			colorFactor =1.25f;
		}
		else if(tag =="badReds"	)
		{
			colorFactor = 1.4f;
		}
	}
	
	// Update is called once per frame
	void Update () { //if the player isn't dead yet
		if(player.playerer!=null)
		{
			enemySpeed = sceneControls.controls.pipeSpeed;
		}
		else{
			enemySpeed = sceneControls.controls.pipeSpeed;
		}
	transform.position += new Vector3(enemySpeed,0,0); //add pipe scrollsense
// Vertical motion happens only on frames where didTap is set.
if(PlayerControls.playerControls.didTap)
			{
				upsy();
			}
	
	
	}
void upsy()
	{
		// Example: with pipeSpeed -0.06, a badReds enemy steps -0.06/2.1*1.4 = -0.04 per tapped
		// frame, times the shared direction.
		moveSpeed = sceneControls.controls.pipeSpeed/2.1f;
		moveSpeed = moveSpeed * sceneControls.controls.direction * colorFactor; 
		transform.position += new Vector3(0,moveSpeed,0);
		if(transform.position.y >=7f)
		{
			// direction lives in sceneControls, so one enemy flipping it reverses every pipe and
			// enemy at once.
			sceneControls.controls.direction*=-1;
		}
		if(transform.position.y <= -0.5f)
		{
			sceneControls.controls.direction*=-1;
		}
	}
}
