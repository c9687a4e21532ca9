using UnityEngine;

public class spinEnemy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
			// Spins opposite to enemySpins, and stops once pipeSpeed is zeroed at game over.
			transform.Rotate(Vector3.forward*sceneControls.controls.enemySpins*-1);
	}
}
