/*
 * Data store that keeps nothing: Save reports success at once, Load completes with null, and
 * GetData returns null, so callers must handle null data.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace EVDEFEN.Service
{
	public class OfflineDataStore : IDataStore
	{
		public OfflineDataStore():base()
		{

		}


		public override void Save(object obj)
        {
            if (MainGame.DEBUG)
            {
                Debug.Log("[OfflineService] Data saved");
            }

            OnSaveSuccess();
        }
		
		public override void Load()
        {
            if (MainGame.DEBUG)
            {
                Debug.Log("[OfflineService] Data loaded");
            }
            OnLoadComplete(null);
        }
		
		public override object GetData()
        {
            return null;
        }
	}

}
