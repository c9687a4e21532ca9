/*
 * Each click flips mute on every AudioSource in Sounds one by one, so sources that start out of
 * step stay out of step. It also swaps the backG sprite using its own muted flag.
 */
using UnityEngine;

public class mute : MonoBehaviour {
public AudioSource[] Sounds;
public GameObject backG;
UISprite sprite;
bool muted = false;
	// Use this for initialization
	void Start () {
		if(backG!=null)
		{
		sprite = backG.GetComponent<UISprite>();
		}
	}
	void OnClick()
	{
		foreach(AudioSource child in Sounds)
		{
			if(child.mute == false)
			{
			child.mute = true;
			}
			else
			{
				child.mute = false;
			}
		}
		if(muted == false)
		{
			sprite.spriteName = "music_off-512";
			muted= true;
		}
		else
		{
			sprite.spriteName = "music_on-512";
			muted = false;
		}
	}
}
