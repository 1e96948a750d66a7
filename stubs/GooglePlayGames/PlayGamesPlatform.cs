// Stand-in for Google Play Games (sign-in, cloud save slot, leaderboard, achievements). There is no
// account server: signing in always succeeds, and the cloud slots are kept in memory.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		private readonly Dictionary<int, byte[]> slots = new Dictionary<int, byte[]>();
		private readonly HashSet<int> unseen = new HashSet<int>();
		public readonly List<long> Scores = new List<long>();
		public readonly List<string> Achievements = new List<string>();

		public static PlayGamesPlatform Instance { get; private set; }

		public static PlayGamesPlatform Activate()
		{
			if (!(Social.Active is PlayGamesPlatform)) Social.Active = Instance = new PlayGamesPlatform();
			return Instance;
		}

		public ILocalUser localUser => this;
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}

		public void SignOut() => authenticated = false;

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (authenticated) Scores.Add(score);
			callback?.Invoke(authenticated);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (authenticated) Achievements.Add(achievementID);
			callback?.Invoke(authenticated);
		}

		public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener)
		{
			if (!authenticated)
			{
				listener.OnStateSaved(false, slot);
				return;
			}
			if (unseen.Remove(slot)) data = listener.OnStateConflict(slot, data, slots[slot]);
			slots[slot] = data;
			listener.OnStateSaved(true, slot);
		}

		public void LoadState(int slot, OnStateLoadedListener listener)
		{
			if (!authenticated)
			{
				listener.OnStateLoaded(false, slot, null);
				return;
			}
			unseen.Remove(slot);
			slots.TryGetValue(slot, out byte[] data);
			listener.OnStateLoaded(true, slot, data);
		}

		/// <summary>Host side: another device of the same player writes the slot.</summary>
		public void WriteFromOtherDevice(int slot, byte[] data)
		{
			slots[slot] = data;
			unseen.Add(slot);
		}

		public byte[] Slot(int slot) => slots.TryGetValue(slot, out byte[] data) ? data : null;
	}
}

namespace GooglePlayGames.BasicApi
{
	public interface OnStateLoadedListener
	{
		void OnStateLoaded(bool success, int slot, byte[] data);
		byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData);
		void OnStateSaved(bool success, int slot);
	}
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public class SavedGameMetadata { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class TurnBasedMatch { }

	public class Invitation { }
}
