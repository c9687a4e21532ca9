/*
 * Spawns a random prefab from cloudAtlas at a random height each time a random interval passes,
 * and destroys itself once player.playerer is null. Each spawn uses the position rolled on the
 * previous call, then rolls the next one.
 */
using UnityEngine;

public class cloudSpawner : MonoBehaviour {
	public GameObject[] cloudAtlas;
	public float randomSpawnTimer = 2.5f;
	public float threshold = 2f;
	private float counter;
	
	public Vector3 spawnPosition = Vector3.zero;
	private float randomY;
	private int randomCloud;
	// Use this for initialization
	void Start () {
	randomizer ();
	
	spawnPosition = new Vector3(10f,randomY,0f);	
	}
	
	// Update is called once per frame
	void Update () {
		counter +=Time.deltaTime;
		if(counter>=randomSpawnTimer)
		{
			randomizer();
			
			Instantiate(cloudAtlas[randomCloud],spawnPosition,Quaternion.identity);
			spawnPosition = new Vector3(12f,randomY,0f);	
			counter =0f;
		}
		if(player.playerer==null)
		{
			Destroy (gameObject);
		}
	}
	
	void randomizer()
	{
		// With threshold 2, heights fall between -2 and 7. The integer range excludes its maximum,
		// so the index stays within cloudAtlas. The interval replaces the 2.5 default with a value
		// from 0.5 to 2.
		randomY = Random.Range(-threshold,threshold+5f);
		randomCloud = Random.Range(0,cloudAtlas.Length);
		randomSpawnTimer = Random.Range(0.5f,2f);
		
	}
}
