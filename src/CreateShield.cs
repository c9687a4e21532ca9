/*
 * Spawns a bubble-shield clone two units below the player on B, then blocks spawning until seven
 * seconds of frame time accumulate, when it destroys the clone and stops this object's audio.
 */
using UnityEngine;

[System.Serializable]
public class CreateShield : MonoBehaviour
{
	public GameObject bubbleShield;
	public Transform player;
	public AudioClip bubbleSound;
	bool canSpawn;
	GameObject cloneBubble;
	float timeUntilNextSpawn;

	public CreateShield() {
		this.canSpawn = true;
	}

	public virtual void Update() {
		if (this.canSpawn && Input.GetKeyDown(KeyCode.B)) {
			this.cloneBubble = (GameObject)Object.Instantiate(this.bubbleShield);
			this.cloneBubble.transform.position = (this.player.position + new Vector3(0, -2, 0));
			this.canSpawn = false;
			// Resetting here restarts the seven-second count for each new shield.
			this.timeUntilNextSpawn = 0;
			this.audio.PlayOneShot(this.bubbleSound);
		}
		if (!(this.canSpawn)) {
			this.timeUntilNextSpawn += Time.deltaTime;
		}
		if (this.timeUntilNextSpawn >= 7) {
			this.canSpawn = true;
			Object.Destroy(this.cloneBubble);
			this.audio.Stop();
		}
	}
}
