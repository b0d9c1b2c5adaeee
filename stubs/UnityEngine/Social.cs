// Stand-in for Unity's Social API and the leaderboard and sign-in service behind it: not the service. The local user
// is signed in, reported scores are kept in memory per board id, and the leaderboard UI prints each board.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class LocalUser
	{
		public bool authenticated;

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
	}

	public static class Social
	{
		public static LocalUser localUser = new LocalUser();
		static readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (localUser.authenticated)
			{
				if (!boards.ContainsKey(board)) boards[board] = new List<long>();
				boards[board].Add(score);
			}
			callback(localUser.authenticated);
		}

		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("[Leaderboard]");
			foreach (var board in boards)
			{
				var scores = new List<long>(board.Value);
				scores.Sort((a, b) => b.CompareTo(a));
				Console.WriteLine("  " + board.Key + ": " + string.Join(", ", scores));
			}
		}
	}
}
