/*
 * Leaderboard button. Start tints the backV sprite green and enables the collider if the user is
 * already signed in, and tints it white if not. A click while signed in reports the player's
 * highscore and opens the leaderboard. Otherwise it shows loadingScreen1 and authenticates first.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
public class leaderboards : MonoBehaviour {
public GameObject backV;
public GameObject textV;
UISprite backS;
UIFont backT;
public string leaderboardTagInPlayer = "YOUR_LEADERBOARD_ID";
	public GameObject loadingScreen1;
	private float seeTime = 5f;
	private float seeTimeKeep;
	private bool countActive = false;
	BoxCollider thiscollider;
	// Use this for initialization
	void Start () {
		backS = backV.GetComponent<UISprite>();
		backT = textV.GetComponent<UIFont>();
	thiscollider = this.GetComponent<BoxCollider>();
	if(Social.localUser.authenticated)
		{
			backS.color = Color.green;
			// The collider is only enabled here. When the user is not signed in, it keeps its
			// scene state.
			thiscollider.enabled = true;
		}
		else if(Social.localUser.authenticated == false)
		{
			backS.color = Color.white;
		}
	}

	// Update is called once per frame
	void Update () {
	if(countActive)
		{
			seeTimeKeep +=Time.deltaTime;
			if (seeTimeKeep >= seeTime) 
			{
				loadingScreen1.SetActive(false);
				seeTimeKeep = 0f;
				countActive = false;
				
			}
		}
	}
	void OnClick()
	{
	if(Social.localUser.authenticated)
		{
			// Needs player.playerer to exist at click time. The leaderboard opens only after the
			// report succeeds.
			Social.ReportScore(player.playerer.highscoreCount, leaderboardTagInPlayer, (bool success) => 
		{
			if (success)
			{
				((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(leaderboardTagInPlayer);
			}
		});
		}
		
		else if(Social.localUser.authenticated== false)
		{
			loadingScreen1.SetActive(true);
			// Either outcome hides loadingScreen1 and starts the 5-second timer in Update. Only
			// success opens the leaderboard.
			Social.localUser.Authenticate((bool success) => 
				{
				if (success) 
				{
					countActive = true;
						if(loadingScreen1.activeInHierarchy)
						{
							loadingScreen1.SetActive(false);
						}

						((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(leaderboardTagInPlayer);
				}
				else
					{
						countActive = true;

						if(loadingScreen1.activeInHierarchy)
					{
						loadingScreen1.SetActive(false);
					}
				}
			});
		}
	
	}
}
