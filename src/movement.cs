using UnityEngine;

public class movement : MonoBehaviour {
private float trackOffset;
private string textureToMove = "_MainTex";
private float moveSpeed = -0.15f;
public bool paused = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if(paused == false)
		{
	// Scrolls the texture by 0.15 UV units per second.
	trackOffset += moveSpeed * Time.deltaTime;
		}
	// Reapplied while paused, which holds the background still.
	renderer.material.SetTextureOffset(textureToMove, new Vector2(trackOffset,0));
	}
}
