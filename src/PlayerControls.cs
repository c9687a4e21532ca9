using UnityEngine;

/// <summary>
/// Flies the player: a tap gives it the jet speed, and from the first tap on gravity pulls it down.
/// </summary>
public class PlayerControls : MonoBehaviour {
public static PlayerControls playerControls;
public bool didTap = false; //true only on the frames where the player taps
public bool allowPipes = false; //nothing scrolls before the first tap
public float gravity = 20f;
public float jetSpeed = 6f;
private float speed;
	void Awake()
	{
		playerControls = this;
	}
	void Start () {
		// The settings sliders save both boosts from 0 to 1, so 0.5 gives 1.5 times.
		gravity *= 1f + PlayerPrefs.GetFloat("gravityBoost", 0f);
		jetSpeed *= 1f + PlayerPrefs.GetFloat("maxJetBoost", 0f);
	}
	
	// Update is called once per frame
	void Update () {
		didTap = Input.GetMouseButtonDown(0);
		if(didTap)
		{
			allowPipes = true;
			speed = jetSpeed;
		}
		if(allowPipes)
		{
			speed -= gravity*Time.deltaTime;
			transform.position += new Vector3(0,speed*Time.deltaTime,0);
		}
	}
}
