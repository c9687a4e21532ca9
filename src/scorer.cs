/*
 * Gap trigger. When the player enters, it may speed up scrolling, then stops pipe oscillation and
 * calls speedChange. When the player exits while alive, it adds a point and plays a sound unless
 * muted. Update keeps the AudioSource enabled state matching sceneControls.mute.
 */
using UnityEngine;
public class scorer : MonoBehaviour {
AudioSource scoreSounds;
	// Use this for initialization
	void Start () {
		scoreSounds = this.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if(sceneControls.controls.mute == true)
		{
			scoreSounds.enabled = false;
		}
		else if(sceneControls.controls.mute == false)
		{
			scoreSounds.enabled= true;
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		
		if(other.tag == "Player")
		{
			// Speeds are negative, so "above the limit" means slower than it.
			if(sceneControls.controls.pipeSpeed>sceneControls.controls.pipeSpeedLimit)
			{
				// extraCount grows each pass. For example, -0.06 becomes -0.060004, then
				// -0.060012. speedChange resets extraCount at every 100 points.
				sceneControls.controls.extraCount+=0.000004f;
				sceneControls.controls.pipeSpeed-=sceneControls.controls.extraCount;
				Intermediary.intermediary.allowMoves = true;
				// Decrements coundt only while CountDowner is active and coundt is positive, so it
				// never goes below zero.
				if(Intermediary.intermediary.CountDowner.gameObject.activeInHierarchy && Intermediary.intermediary.coundt >0)
				{
					Intermediary.intermediary.coundt --;
				}
				
			}
			player.playerer.pipesMvoing =false;
			sceneControls.controls.speedChange();
			
			
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.tag == "Player" && player.playerer.dead == false)
		{
			if(sceneControls.controls.mute == false)
			{scoreSounds.Play();}
			player.playerer.scoreCount++;
		}
		
		
	}
}
