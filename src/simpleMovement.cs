/*
 * Moves the object by rockSpeed each physics step. The speed is read one step late, so the first
 * step moves zero.
 */
using UnityEngine;

public class simpleMovement : MonoBehaviour {
private float rockSpeed;
	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {
		transform.position += new Vector3 (rockSpeed,0,0);
		rockSpeed = sceneControls.controls.rockSpeed;
	}
}
