// Stand-in for Unity's Social API and the Google Play Games plug-in, a sign-in and leaderboard service that cannot be
// reached here: one local player signs in (named by the PLAYGAMES_USER setting, else the OS user); scores and
// achievement progress are kept in memory for the run; boards are printed; callbacks are called at once.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {
	public interface IUserProfile {
		string id { get; }
		string userName { get; }
	}
	public interface ILocalUser : IUserProfile {
		void Authenticate(Action<bool> callback);
	}
	public interface IScore {
		string userID { get; }
		long value { get; }
		string formattedValue { get; }
		int rank { get; }
	}
	public interface ILeaderboard {
		string id { get; set; }
		string title { get; }
		IScore[] scores { get; }
		void LoadScores(Action<bool> callback);
	}
	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ShowLeaderboardUI();
		void ShowAchievementsUI();
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback);
	}
}

namespace UnityEngine {
	/// Hands each call on to the active platform.
	public static class Social {
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser => Active.localUser;
		public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
		public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback) => Active.LoadUsers(userIDs, callback);
	}
}

namespace GooglePlayGames.BasicApi {
	public enum LeaderboardStart { TopScores, PlayerCentered }
	public enum LeaderboardCollection { Public, Social }
	public enum LeaderboardTimeSpan { Daily, Weekly, AllTime }
	public class LeaderboardScoreData {
		public IScore PlayerScore { get; internal set; }
	}
}

namespace GooglePlayGames {
	using GooglePlayGames.BasicApi;

	public class PlayGamesPlatform : ISocialPlatform {
		static PlayGamesPlatform instance;
		public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();
		public static void Activate() => UnityEngine.Social.Active = Instance;

		readonly LocalUser user = new LocalUser();
		readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();
		readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

		public ILocalUser localUser => user;

		/// Keeps each player's best; refused before sign-in.
		public void ReportScore(long score, string board, Action<bool> callback) {
			if (!user.authenticated) {
				callback(false);
				return;
			}
			if (!boards.TryGetValue(board, out Dictionary<string, long> best)) boards[board] = best = new Dictionary<string, long>();
			if (!best.TryGetValue(user.id, out long old) || score > old) best[user.id] = score;
			callback(true);
		}
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			achievements[achievementID] = Math.Max(progress, achievements.GetValueOrDefault(achievementID));
			callback(user.authenticated);
		}
		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) {
			achievements[achievementID] = achievements.GetValueOrDefault(achievementID) + steps;
			callback(user.authenticated);
		}
		/// <summary>
		/// Only the local user is ever found in this stub; the real service looks up a profile for
		/// each ID asked.
		/// </summary>
		public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback) =>
			callback(userIDs.Where(id => id == user.id).Select(_ => (IUserProfile)user).ToArray());
		public ILeaderboard CreateLeaderboard() => new Leaderboard(this);
		public void LoadScores(string leaderboardId, LeaderboardStart start, int rowCount, LeaderboardCollection collection,
				LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback) =>
			callback(new LeaderboardScoreData { PlayerScore = Ranked(leaderboardId).FirstOrDefault(s => s.userID == user.id) });

		public void ShowLeaderboardUI() => boards.Keys.ToList().ForEach(ShowLeaderboardUI);
		public void ShowLeaderboardUI(string leaderboardId) {
			Console.WriteLine("[play games] leaderboard " + leaderboardId);
			foreach (IScore score in Ranked(leaderboardId)) Console.WriteLine("  " + score.rank + ". " + user.userName + " " + score.formattedValue);
		}
		public void ShowAchievementsUI() {
			Console.WriteLine("[play games] achievements");
			foreach (var achievement in achievements) Console.WriteLine("  " + achievement.Key + " " + achievement.Value);
		}

		/// High to low, ranked from 1.
		internal IScore[] Ranked(string board) =>
			boards.GetValueOrDefault(board, new Dictionary<string, long>()).OrderByDescending(s => s.Value)
				.Select((s, i) => (IScore)new Score(s.Key, s.Value, i + 1)).ToArray();

		class LocalUser : ILocalUser {
			public bool authenticated;
			/// <summary>
			/// The ID is fixed as "local" in this stub, unlike Play Games, which gives the
			/// signed-in player's own ID.
			/// </summary>
			public string id => "local";
			public string userName { get; private set; } = "";
			/// <summary>
			/// Sign-in always succeeds at once in this stub, with no account, prompt or network.
			/// </summary>
			public void Authenticate(Action<bool> callback) {
				userName = Environment.GetEnvironmentVariable("PLAYGAMES_USER") ?? Environment.UserName;
				authenticated = true;
				callback(true);
			}
		}
		record Score(string userID, long value, int rank) : IScore {
			public string formattedValue => value.ToString();
		}
		class Leaderboard : ILeaderboard {
			readonly PlayGamesPlatform platform;
			public Leaderboard(PlayGamesPlatform platform) => this.platform = platform;
			public string id { get; set; }
			public string title => id;
			public IScore[] scores { get; private set; } = new IScore[0];
			public void LoadScores(Action<bool> callback) {
				scores = platform.Ranked(id);
				callback(true);
			}
		}
	}
}
