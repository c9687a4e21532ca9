/*
 * Keeps pools of spikes and roofs, reachable through the static pooler set in Awake. Start
 * prebuilds 7 and 2 inactive instances. Each getter returns the first inactive instance, and the
 * caller activates it. If none is free and willGrow is set, the getter instantiates, adds and
 * returns a new one.
 */
using UnityEngine;
using System.Collections.Generic;
public class objectPooler : MonoBehaviour {
public static objectPooler pooler;
	public GameObject pooledSpike;
public List<GameObject>pooledSpikes;
public int pooledAmount = 7;
	public bool willGrow = true;
public GameObject roof;
public List<GameObject>pooledRoofs;
	public int pooledRoofsAmount = 2;
	void Awake()
	{
		pooler = this;
	}
	void Start () {
	
		pooledSpikes = new List<GameObject>();
		for(int i =0; i<pooledAmount; i++)
		{
			GameObject theObject = (GameObject)Instantiate(pooledSpike);
			theObject.SetActive(false);
			pooledSpikes.Add(theObject);
		}
		pooledRoofs = new List<GameObject>();
		for(int i =0; i<pooledRoofsAmount; i++)
		{
			GameObject theObject = (GameObject)Instantiate (roof);
			theObject.SetActive(false);
			pooledRoofs.Add (theObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
		public GameObject GetPooledObject()
	{
		// Scans in list order, so the earliest idle spike is reused first.
		for (int i =0; i<pooledSpikes.Count; i++)
		{
			if(pooledSpikes[i].activeInHierarchy == false)
		{
			return pooledSpikes[i];
		}
}
		if(willGrow)
		{
			// The new instance joins the pool without the SetActive(false) used for the prebuilt
			// ones.
			GameObject theObject = (GameObject)Instantiate (pooledSpike);
			pooledSpikes.Add (theObject);
			return theObject;
		}
		// Null only when willGrow is false and every instance is active, so callers must check for
		// it.
		return null;
}
		public GameObject GetPooledRoofs()
	{
		for (int i =0; i<pooledRoofs.Count; i++)
		{
			if(pooledRoofs[i].activeInHierarchy == false)
		{
			return pooledRoofs[i];
		}
}
		// Same growth rule as spikes, for roofs.
		if(willGrow)
		{
			GameObject theObject = (GameObject)Instantiate (roof);
			pooledRoofs.Add (theObject);
			return theObject;
		}
		return null;
	}
}
