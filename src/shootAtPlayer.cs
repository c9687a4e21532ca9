using UnityEngine;

public class shootAtPlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Stops aiming once the player is destroyed.
		if(player.playerer!=null)
		{
			gameObject.transform.LookAt(player.playerer.transform);
		}
	}
	void FixedUpdate()
	{
	}
}
