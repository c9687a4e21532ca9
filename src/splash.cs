using UnityEngine;

public class splash : MonoBehaviour {
float countDown =0;
float waitTime = 2.5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		countDown +=Time.deltaTime;
		// After 2.5 s, loads build index 1 every frame until the switch happens.
		if(countDown >=waitTime)
		{
			Application.LoadLevel (1);
		}
	}
}
