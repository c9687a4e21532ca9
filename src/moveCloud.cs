/*
 * Moves the object by pipeSpeed/1.5 each physics step. The speed is read one step late, so the
 * first step moves zero.
 */
using UnityEngine;

public class moveCloud : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	private float speed;
	void FixedUpdate()
	{
		transform.position +=new Vector3(speed, 0,0);
		speed = sceneControls.controls.pipeSpeed/1.5f;

	}
}
