/*
 * Service facade for play without a provider: IsLocal is true, and SignIn only sets _isConnected
 * and raises onProviderSignIn. While connected, it creates the offline achievement client and data
 * store on first use and a new offline leaderboard on each request. SignOut disconnects all of
 * them and then notifies listeners.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace EVDEFEN.Service
{
	public class OfflineService : IServiceFacade
	{
		private ServiceCallback _boardDisconnect;

		public OfflineService() : base()
		{
		}

		public override bool IsLocal
		{
			get { return true; }
		}
		
		public override IAchievementClient Achievements
		{
			get
			{
				if (!_isConnected)
					return null;
				
				if (_achievements == null)
					_achievements = new OfflineAchievementClient();
				
				return _achievements;
			}
		}

		public override IDataStore DataStore
		{
			get	
			{
				if (!_isConnected)
					return null;
				
				if (_data == null)
					_data = new OfflineDataStore();
				
				return _data;
			}
		}
		
		public override void SignIn()
		{
			// This guard means repeated SignIn calls raise onProviderSignIn only once until the
			// next SignOut.
			if (!_isConnected)
			{
                _isConnected = true;
                if (MainGame.DEBUG)
				{
					Debug.Log("[OfflineService] Signed in.");
				}
                onProviderSignIn();
			}
		}

        public override ILeaderboard GetLeaderboard(string id)
        {
			if (!_isConnected)
				return null;
                
            OfflineLeaderboard board = new OfflineLeaderboard(id);

			// Each board's Disconnect is added here so that SignOut reaches every board handed
			// out. The list is reset after each sign-out.
			_boardDisconnect += delegate() {
				board.Disconnect();
			};
            return board;
        }
        public override void SetDefaultLeaderboard(string id)
        {
            
        }

		public override void SignOut()
		{
			if (_isConnected)
			{
				_isConnected = false;

				if(_achievements != null)
					_achievements.Disconnect();      
				
				if(_data != null)
					_data.Disconnect();                            
					
				if (_boardDisconnect != null)
					_boardDisconnect();

				if (MainGame.DEBUG)
				{
					Debug.Log("[OfflineService] Signed out.");
				}

				onProviderSignOut();
				_boardDisconnect = null;
			}
		}

		
	}
}
