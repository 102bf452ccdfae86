// Stand-in for the id.net portal SDK (namespace Idnet): sign-in and the portal's game server are not
// here, so this plain replacement keeps users, their data, leaderboards and achievements in memory
// for the process. LoginRegister signs in the nickname named by the setting IDNET_USER (an
// environment variable); with it unset, the user cancels and stays signed out. What the portal would
// show (leaderboards, achievement lists) is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Idnet
{
	public class User
	{
		internal Dictionary<string, object> data = new Dictionary<string, object>();
		internal List<string> achievements = new List<string>();
		public string Nickname;

		public static User Current { get; internal set; }
		public static bool LoggedIn() { return Current != null; }
	}

	public class AchievementUnlocker
	{
		internal string name, key;
		public AchievementUnlocker(string name, string key) { this.name = name; this.key = key; }
	}

	public static class I
	{
		static Dictionary<string, User> users = new Dictionary<string, User>();
		static Dictionary<string, Dictionary<string, int>> boards = new Dictionary<string, Dictionary<string, int>>();
		public static string GameName;

		public static void Initialize(string appId, bool debug) { }

		public static void LoginRegister(Action<Exception> callback)
		{
			string nick = Environment.GetEnvironmentVariable("IDNET_USER");
			if (!string.IsNullOrEmpty(nick))
			{
				if (!users.ContainsKey(nick)) users[nick] = new User { Nickname = nick };
				User.Current = users[nick];
			}
			callback(null);
		}

		/// <summary>The session of a user who signed in earlier and has not signed out, if any.</summary>
		public static void AutoLogin(Action<User, Exception> callback) { callback(User.Current, null); }

		public static void Logout(Action<Exception> callback)
		{
			User.Current = null;
			callback(null);
		}

		public static void Post<T>(string key, T value)
		{
			if (User.LoggedIn()) User.Current.data[key] = value;
		}

		public static void Get<T>(string key, Action<KeyValuePair<string, T>, Exception> callback)
		{
			object value;
			if (User.LoggedIn() && User.Current.data.TryGetValue(key, out value))
				callback(new KeyValuePair<string, T>(key, (T)value), null);
			else
				callback(new KeyValuePair<string, T>(key, default(T)), new Exception("no data for " + key));
		}

		public static void SubmitScore(int score, string leaderboard, Action<int, Exception> callback = null)
		{
			if (!boards.ContainsKey(leaderboard)) boards[leaderboard] = new Dictionary<string, int>();
			boards[leaderboard][User.Current.Nickname] = score;
			if (callback != null) callback(score, null);
		}

		public static void ShowLeaderboard(string leaderboard)
		{
			Console.WriteLine("id.net leaderboard " + leaderboard + ":");
			if (boards.ContainsKey(leaderboard))
				foreach (var entry in boards[leaderboard].OrderBy(e => e.Value)) Console.WriteLine("  " + entry.Key + " " + entry.Value);
		}

		public static void UnlockAchievement(AchievementUnlocker achievement, Action<Exception> callback)
		{
			if (!User.Current.achievements.Contains(achievement.name)) User.Current.achievements.Add(achievement.name);
			if (callback != null) callback(null);
		}

		public static void ListAchievements(Action<Exception> callback)
		{
			Console.WriteLine("id.net achievements of " + User.Current.Nickname + ": " + string.Join(", ", User.Current.achievements));
			callback(null);
		}

		public static void CloseGui() { }
	}
}
