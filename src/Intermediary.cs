using UnityEngine;

/// <summary>
/// Holds the band the pipes move in and the countdown, and brings pooled spikes and roofs into play.
/// </summary>
public class Intermediary : MonoBehaviour {
public static Intermediary intermediary;
public float maxY = 3f;
public float minY = -1f;
public bool allowMoves = false;
public int coundt = 10;
public UILabel CountDowner;
public float spawnTime = 2f; //seconds between spikes
public float spawnX = 12f; //the right edge
private float spawnCount;
	void Awake()
	{
		intermediary = this;
	}
	
	// Update is called once per frame
	void Update () {
		CountDowner.text = "" + coundt;
		if(PlayerControls.playerControls.allowPipes && player.playerer != null)
		{
			spawnCount += Time.deltaTime;
			if(spawnCount >= spawnTime)
			{
				spawnCount = 0f;
				GameObject spike = objectPooler.pooler.GetPooledObject();
				spike.transform.position = new Vector3(spawnX, Random.Range(minY, maxY), 0);
				spike.SetActive(true);
				// The roof keeps its own height.
				GameObject roof = objectPooler.pooler.GetPooledRoofs();
				roof.transform.position = new Vector3(spawnX, roof.transform.position.y, 0);
				roof.SetActive(true);
			}
		}
	}
}
