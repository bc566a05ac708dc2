// Stand-in for Google Play Games: sign-in succeeds; scores and achievement progress are kept in memory and listed by the leaderboard and achievements screens.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames {
	public class PlayGamesLocalUser : ILocalUser {
		public bool authenticated { get; private set; }

		/// <summary>
		/// Sign-in here always succeeds at once with no prompt, unlike Play Games, where it can
		/// fail or be cancelled.
		/// </summary>
		public void Authenticate (Action<bool> callback) {
			if (!authenticated) {
				authenticated = true;
				Debug.Log ("Play Games: signed in");
			}
			callback (true);
		}
	}

	public class PlayGamesPlatform : ISocialPlatform {
		private static PlayGamesPlatform instance = null;

		private PlayGamesLocalUser user = new PlayGamesLocalUser ();
		// Best score per leaderboard id, progress per achievement id.
		private SortedDictionary<string, long> scores = new SortedDictionary<string, long> ();
		private SortedDictionary<string, double> achievements = new SortedDictionary<string, double> ();

		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Instance {
			get {
				if (instance == null) {
					instance = new PlayGamesPlatform ();
				}
				return instance;
			}
		}

		// Saved games are switched off in the game: the configuration is accepted and not used.
		public static void InitializeInstance (PlayGamesClientConfiguration configuration) {
		}

		public static PlayGamesPlatform Activate () {
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser {
			get { return user; }
		}

		public ISavedGameClient SavedGame {
			get { return new NoSavedGameClient (); }
		}

		public void ReportScore (long score, string board, Action<bool> callback) {
			keep (scores, board, score, Math.Max, "score " + score + " posted to " + board, callback);
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			keep (achievements, achievementID, progress, Math.Max, "achievement " + achievementID + " at " + progress.ToString (CultureInfo.InvariantCulture), callback);
		}

		public void IncrementAchievement (string achievementID, int steps, Action<bool> callback) {
			keep (achievements, achievementID, steps, (a, b) => a + b, "achievement " + achievementID + " +" + steps, callback);
		}

		// Only a signed-in player's reports are kept.
		private void keep<T> (SortedDictionary<string, T> entries, string id, T value, Func<T, T, T> merge, string line, Action<bool> callback) {
			if (user.authenticated) {
				T old;
				entries [id] = entries.TryGetValue (id, out old) ? merge (old, value) : value;
				Debug.Log ("Play Games: " + line);
			}
			callback (user.authenticated);
		}

		/// <summary>
		/// Writes the kept scores to the log instead of opening the Play Games leaderboard screen.
		/// </summary>
		public void ShowLeaderboardUI () {
			ShowLeaderboardUI (null);
		}

		public void ShowLeaderboardUI (string leaderboardId) {
			list ("Play Games: leaderboard" + (leaderboardId == null ? "s" : " " + leaderboardId), scores, leaderboardId);
		}

		public void ShowAchievementsUI () {
			list ("Play Games: achievements", achievements, null);
		}

		private static void list<T> (string title, SortedDictionary<string, T> entries, string only) {
			Debug.Log (title);
			int count = 0;
			foreach (KeyValuePair<string, T> entry in entries) {
				if (only == null || entry.Key == only) {
					count++;
					Debug.Log (string.Format (CultureInfo.InvariantCulture, "  {0}: {1}", entry.Key, entry.Value));
				}
			}
			if (count == 0) {
				Debug.Log ("  (none)");
			}
		}
	}
}
