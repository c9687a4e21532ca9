using UnityEngine;

/// <summary>
/// Same as mute: each click flips every source in Sounds separately, then toggles the backG sprite
/// between the off and on images.
/// </summary>
public class mutebutton : MonoBehaviour {
public AudioSource[] Sounds;
public GameObject backG;
UISprite sprite;
bool muted = false;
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
