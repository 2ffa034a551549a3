// Stand-in for the Game Center sign-in and leaderboard service (UnityEngine.Social and
// UnityEngine.SocialPlatforms): a plain one. Sign-in succeeds only for the player that the person
// running the game names (GAMECENTER_PLAYER=name=Ann;id=G:1001), and answers on a later frame;
// scores are kept per board while the program runs, and the leaderboard is printed.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static ILocalUser localUser = new LocalUser();
		static Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!boards.ContainsKey(board))
				boards[board] = new List<long>();
			boards[board].Add(score);
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			foreach (KeyValuePair<string, List<long>> board in boards)
				Debug.Log("Leaderboard " + board.Key + ": " + localUser.userName + " " + string.Join(", ", board.Value));
		}

		class LocalUser : ILocalUser
		{
			public string userName { get; private set; }
			public string id { get; private set; }
			public bool authenticated { get; private set; }
			public bool underage { get { return false; } }
			public IUserProfile[] friends { get { return new IUserProfile[0]; } }

			public void Authenticate(Action<bool> callback)
			{
				System.Collections.Hashtable player = Engine.Pairs("GAMECENTER_PLAYER");
				authenticated = player != null;
				if (authenticated)
				{
					userName = (string)player["name"];
					id = (string)player["id"];
				}
				Engine.Later(() => callback(authenticated));
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
		bool underage { get; }
		IUserProfile[] friends { get; }
	}

	public interface IAchievement
	{
	}

	public interface IAchievementDescription
	{
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	/// <summary>
	/// GameCenter.cs imports this namespace and calls nothing in it.
	/// </summary>
	public class GameCenterPlatform
	{
	}
}
