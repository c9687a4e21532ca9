// Stand-in for Google Play Games: not the service. Sign-in answers with one setting, acceptSignIn (the
// host's `signin yes|no`); each leaderboard keeps its best score in memory.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames.BasicApi {}

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		public static bool acceptSignIn = true;
		bool signedIn;
		Dictionary<string, long> best = new Dictionary<string, long>();

		public static PlayGamesPlatform Activate() {
			var platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}
		public ILocalUser localUser => this;
		public bool authenticated => signedIn;
		public void Authenticate(Action<bool> callback) {
			signedIn = acceptSignIn;
			callback(signedIn);
		}
		public void ReportScore(long score, string board, Action<bool> callback) {
			if (signedIn) {
				best[board] = Math.Max(score, Best(board));
			}
			callback(signedIn);
		}
		public void ShowLeaderboardUI(string board) => Debug.Log("leaderboard " + board + ", best " + Best(board));
		long Best(string board) => best.TryGetValue(board, out long score) ? score : 0;
	}
}
