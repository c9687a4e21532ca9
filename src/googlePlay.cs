/*
 * Button that shows loadingScreen and signs in through Social on the Google Play Games platform.
 * If sign-in succeeds, it opens the leaderboard UI. Once countActive is set, Update re-hides the
 * loading screen after 5 seconds.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
public class googlePlay : MonoBehaviour {
public GameObject loadingScreen;
public string leaderboardTagInButton = "YOUR_LEADERBOARD_ID";

private float seeTime = 5f;
private float seeTimeKeep;
private bool countActive = false;
	// Use this for initialization
	void Start () {
	 
	}
	
	// Update is called once per frame
	void Update () {
	if(countActive)
		{
			seeTimeKeep +=Time.deltaTime;
			if (seeTimeKeep >= seeTime) 
			{
				loadingScreen.SetActive(false);
				seeTimeKeep = 0f;
				countActive = false;
				
			}
		}
	}
		void OnClick()
		{
			
			loadingScreen.SetActive(true);
	// Both branches of the callback hide the screen at once and start the timer. Only success
	// opens the leaderboard.
	Social.localUser.Authenticate((bool success) => 
		{
		if (success) 
				{
					countActive = true;

					if(loadingScreen.activeInHierarchy)
				{
					loadingScreen.SetActive(false);
				}
				((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(leaderboardTagInButton);
					}
		else 
				{
					countActive= true;

						if(loadingScreen.activeInHierarchy)
					{
						loadingScreen.SetActive(false);
						
					}
				}
		});

			
		}
}
