using UnityEngine;

public class pipes : MonoBehaviour {
private float speed; //pipe scroll speed
private bool moving = false; //if the pipes are moving or not
	private float direction = 1f; 
	private float moveSpeed = 0.03f;
	void Awake () {
	}
	void FixedUpdate()
	{
		if(PlayerControls.playerControls.allowPipes)
		{ //check player script for if its scrolling or not
			// pipesMvoing is copied only while allowPipes is set. Otherwise the last copied value
			// stays.
			moving = player.playerer.pipesMvoing;
			speed = sceneControls.controls.pipeSpeed; //get own speed from other file then apply it
			transform.position =  new Vector2(transform.position.x+ speed,transform.position.y);
		}
		if(moving)
		{ //up&down motion
			upsy();
		}
	}
	// Update is called once per frame
	void Update () {
	}
	
	void upsy()
	{
		// Example: -0.06/2.1 is about -0.029 per physics step, times the shared direction.
		moveSpeed = sceneControls.controls.pipeSpeed/2.1f;
		moveSpeed *= sceneControls.controls.direction;
		transform.position += new Vector3(0,moveSpeed,0);
		// Bounds come from Intermediary: up to maxY, down to minY-0.5. Flipping the shared
		// direction turns every pipe at once.
		if(transform.position.y >=Intermediary.intermediary.maxY)
		{
			sceneControls.controls.direction*=-1;
		}
			if(transform.position.y <=Intermediary.intermediary.minY-0.5f)
			{
				sceneControls.controls.direction*=-1;
			}
	}
}
