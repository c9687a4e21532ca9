using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Lives through every level load. Activates Play Games and holds the ad banner.
/// </summary>
public class Persistent : MonoBehaviour {
public static Persistent persistent;
public AdMobPlugin admob;
public bool allowAdds = false;
public bool hidden = true;
public bool hideNow = false;
	void Awake()
	{
		persistent = this;
		DontDestroyOnLoad(gameObject);
		PlayGamesPlatform.Activate();
		admob = new AdMobPlugin();
	}
	
	// Update is called once per frame
	void Update () {
		// retry sets hideNow before it reloads the game.
		if(hideNow)
		{
			admob.HideBanner();
			hideNow = false;
		}
	}
}
