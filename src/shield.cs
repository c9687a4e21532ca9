/*
 * Counts trigger contacts down from 4, recoloring shieldInternal green, blue, red and then black,
 * and white below zero. Once the count is exactly 0, Update waits one second and then deactivates
 * every object in shieldComponents.
 */
using UnityEngine;

public class shield : MonoBehaviour {
public GameObject player;
GameObject cloneBubble;
float timeUntilNextSpawn; //countdown for respawn
bool canSpawn = true;
int contactCount = 4;
public GameObject shieldInternal;
SpriteRenderer shieldColor;
float count;
public GameObject[]shieldComponents;
	// Use this for initialization
	void Start () {
	shieldColor = shieldInternal.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		float waitTime = 1.0f;
		// Only exactly 0 runs the timer. Another contact drops the count to -1, and the timer
		// stops.
		if(contactCount ==0)
		{
			count+= Time.deltaTime;
			if(count >=waitTime)
			{
				foreach(GameObject child in shieldComponents)
				{
					child.SetActive(false);
				}
			}
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
			contactCount--;
		if(contactCount == 3)
		{
			shieldColor.color = Color.green;
		}
		else if(contactCount == 2)
		{
			shieldColor.color = Color.blue;
		}
		else if(contactCount == 1)
		{
			shieldColor.color = Color.red;
		}
		else if(contactCount == 0)
		{
			shieldColor.color = Color.black;
		}
		else
		{
			shieldColor.color = Color.white;
		}
		print(other.gameObject);
	}
}
