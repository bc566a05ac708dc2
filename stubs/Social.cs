// Stand-in for Unity's Social API: UnityEngine.Social forwards to the active ISocialPlatform (Play Games here).
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		bool authenticated { get; }

		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }

		void ReportScore (long score, string board, Action<bool> callback);

		void ReportProgress (string achievementID, double progress, Action<bool> callback);

		void ShowAchievementsUI ();

		void ShowLeaderboardUI ();
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter {
	// Game Center is iOS only: the namespace exists so its using compiles.
	internal class GameCenterPlatform {
	}
}

namespace UnityEngine {
	public static class Social {
		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser {
			get { return Active.localUser; }
		}

		public static void ReportScore (long score, string board, Action<bool> callback) {
			Active.ReportScore (score, board, callback);
		}

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			Active.ReportProgress (achievementID, progress, callback);
		}

		public static void ShowAchievementsUI () {
			Active.ShowAchievementsUI ();
		}

		public static void ShowLeaderboardUI () {
			Active.ShowLeaderboardUI ();
		}
	}
}
