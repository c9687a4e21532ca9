/*
 * Moves the object sideways each frame by enemyMover times a tag factor: blues 1, greens 1.25,
 * reds 1.4. Any other tag leaves the factor at 0.
 */
using UnityEngine;

public class moveSEnemy : MonoBehaviour {
private float colorFactor;
	void Start () {
		if(tag == "blues")
		{
			colorFactor = 1f;
		}
		else if(tag == "greens")
		{
			colorFactor =1.25f;
		}
		else if(tag == "reds")
		{
			colorFactor = 1.4f;
		}
	}
	
	void Update () {
		transform.position +=new Vector3 ((sceneControls.controls.enemyMover*colorFactor),0,0);
		
	}
}
