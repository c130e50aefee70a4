/*
 * Saves and loads one game object in cloud save slot 0 of Google Play Games. Save and Load hand
 * the nested SyncImpl to the platform as the listener. Its callbacks turn bytes back into objects,
 * keep the latest one in mostRecentData and pass the outcome to the base class events. Start
 * creates the listener, so it must run before Save, Load or GetData; Disconnect throws the
 * listener away.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

using GooglePlayGames;
using GooglePlayGames.BasicApi;

namespace EVDEFEN.Service
{
	public class GooglePlayDataStore : IDataStore
	{
		private SyncImpl nativeSync;

		public GooglePlayDataStore () : base()
		{
		}

		public override void Start()
		{
			if (!_isReady)
			{
				nativeSync = new SyncImpl(this);

				_isReady = true;
				onServiceReady();
			}
		}
		
		public override void Save(object obj)
		{
			((PlayGamesPlatform)Social.Active).UpdateState(0, ObjectToByteArray(obj), nativeSync);
		}
		
		public override void Load()
        {
			((PlayGamesPlatform)Social.Active).LoadState(0, nativeSync);
        }
		
		public override object GetData()
        {
            // This is null until a load or a conflict resolution has completed.
            return nativeSync.mostRecentData;
        }

		public override void Disconnect()
		{
			if (_isReady)
			{
				nativeSync = null;

				_isReady = false;
				onServiceDisconnect();
			}
		}

		private class SyncImpl : OnStateLoadedListener
		{
			private GooglePlayDataStore outer;
			public object mostRecentData;
			
			public SyncImpl(GooglePlayDataStore o)
			{
				outer = o;
			}

			public void OnStateLoaded(bool success, int slot, byte[] data)
			{
				if (success)
				{
					mostRecentData = ByteArrayToObject(data);
					outer.OnLoadComplete(mostRecentData);
				}
				else
					outer.OnLoadError();
			}
			
			public void OnStateSaved(bool success, int slot)
			{
				if (success)
					outer.OnSaveSuccess();
				else
					outer.OnSaveError();
			}
			
			public byte[] OnStateConflict(int slot, byte[] local, byte[] server)
            {
               	// The base OnConflict chooses between the decoded local and server copies. Its
               	// result becomes the latest data and is handed back to the platform as bytes.
               	object resolved = outer.OnConflict(ByteArrayToObject(local), ByteArrayToObject(server));
				mostRecentData = resolved;
				return ObjectToByteArray(resolved);
            }
        } 
	}
}
