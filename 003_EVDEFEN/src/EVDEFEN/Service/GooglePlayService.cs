/*
 * Sets up Google Play Games as the active Unity social platform and hands out the Google Play
 * achievement, data store and leaderboard objects. The constructor activates the platform, merges
 * the achievement and leaderboard ID maps into one dictionary and registers each pair with the
 * platform. SignIn authenticates the local user and records the result in _isConnected, which each
 * getter checks before it creates anything. SignOut disconnects the objects that were handed out
 * and then notifies listeners.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

namespace EVDEFEN.Service
{
	public class GooglePlayService : IServiceFacade
	{
		private Dictionary<string, string> _idMap;

		private ServiceCallback _boardDisconnect;

		public GooglePlayService() : this(null, null)
		{}

		public GooglePlayService(Dictionary<string, string> achievementsMap) : this(achievementsMap, null)
		{}

		public GooglePlayService(Dictionary<string, string> achievementsMap, Dictionary<string, string> leaderboardMap) : base()
		{
            PlayGamesPlatform.DebugLogEnabled = true;
			// Activation must come before the Social calls below and before the PlayGamesPlatform
			// casts in this class and the other Google Play classes.
			PlayGamesPlatform.Activate();
			// A user who is already authenticated counts as connected without any call to SignIn.
			_isConnected = Social.localUser.authenticated;

			if (MainGame.DEBUG)
			{
				Debug.Log("Starting GooglePlay. Connected: " + _isConnected);
			}

			_idMap = new Dictionary<string, string>();
			
			if (achievementsMap != null && achievementsMap.Count > 0)
			{
				foreach (KeyValuePair<string, string> idPair in achievementsMap)
					_idMap.Add(idPair.Key, idPair.Value);
			}
			
			if (leaderboardMap != null && leaderboardMap.Count > 0)
			{
				// Both maps go into one dictionary, so a key that appears in both makes Add throw
				// ArgumentException.
				foreach (KeyValuePair<string, string> idPair in leaderboardMap)
					_idMap.Add(idPair.Key, idPair.Value);
			}

			foreach (KeyValuePair<string, string> idPair in _idMap)
				((PlayGamesPlatform)Social.Active).AddIdMapping(idPair.Key, idPair.Value);
		}
	
		public override IAchievementClient Achievements
		{
			get	{
				if (!_isConnected)
					return null;
				
				// The client is created once and reused. It receives the whole merged map,
				// leaderboard entries included.
				if (_achievements == null)
					_achievements = new GooglePlayAchievementClient(_idMap);
				
				return _achievements;
			}
		}

		public override IDataStore DataStore
		{
			get	{
				if (!_isConnected)
					return null;
				
				if (_data == null)
					_data = new GooglePlayDataStore();
				
				return _data;
			}
		}
		
		public override ILeaderboard GetLeaderboard(string id)
		{
			// The id must be a key of the merged map. Each call makes a new board, and that
			// board's Disconnect is added to _boardDisconnect so SignOut reaches every board
			// handed out.
			if (!_isConnected || !_idMap.ContainsKey(id))
				return null;
				
			GooglePlayLeaderboard board = new GooglePlayLeaderboard(id);
			_boardDisconnect += delegate() {
				board.Disconnect();
			};
			return board;
		}
		
		public override void SetDefaultLeaderboard(string id)
		{
			if (_idMap.ContainsKey(id))
				((PlayGamesPlatform)Social.Active).SetDefaultLeaderboardForUI(id);
		}
		
		public override void SignIn()
		{
			if (MainGame.DEBUG)
			{
				Debug.Log("Signing in. authenticated: " + Social.localUser.authenticated + " " + _isConnected);
			}

			// If the user is already authenticated, nothing runs here, so neither sign-in event
			// fires and _isConnected stays as it is.
			if (!Social.localUser.authenticated)
			{
				Social.localUser.Authenticate((bool success) => {
					if (MainGame.DEBUG)
					{
						Debug.Log("Signed in callback. Success: "+ success);
					}

					if (success)
					{
					    if (MainGame.DEBUG)
						{
							Debug.Log("User ID:  " + Social.localUser.id);
						}

						_isConnected = true;
						onProviderSignIn();
					}
					else
					{
						_isConnected = false;
						onProviderSignInError("Authentication failed");						
					}
				});
			}
		}
		
		public override void SignOut()
		{
			((PlayGamesPlatform)Social.Active).SignOut();
			_isConnected = false;
			
			if (MainGame.DEBUG)
			{
				Debug.Log("Signed out. still connected? "+Social.localUser.authenticated);
			}
			
			// The children are disconnected before onProviderSignOut fires. The board list is
			// cleared only after that, so boards from the next session start a new list.
			if (_boardDisconnect != null)
				_boardDisconnect();
			
			if (_achievements != null)
				_achievements.Disconnect();
			
			if (_data != null)
				_data.Disconnect();
				
			onProviderSignOut();
			_boardDisconnect = null;
		}
	}
}
