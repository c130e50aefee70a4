/*
 * Sets minimap markers at Awake: the root object tagged Player becomes the UIMiniMap target with
 * the player marker, and objects carrying the enemy and generator tags get the enemy or quest
 * marker type on their NJGMapItem, which is added if missing.
 */
using UnityEngine;
using EVDEFEN;

public class MinimapMediator : MonoBehaviour
{
	/// <summary>
	/// Values written to NJGMapItem.type. HandleTag changes nothing for a negative value, so the
	/// negative constants can't be assigned through it.
	/// </summary>
	public const int MarkerNone = 0;
	public const int MarkerPlayer = 1;
	public const int MarkerEnemy = 2;
	public const int MarkerDeath = -3;
	public const int MarkerQuest = 4;
	public const int MarkerOtherPlayer = -5;
	public const int Marker2DMe = -6;

    #region Public Data
    public UIMiniMap miniMap;

    #endregion

    #region Initialization and monobehaviour life cycle
    public MinimapMediator()
	{
	}

	private void Awake()
	{
        // The player step needs the minimap instance for its target, but the tags below are
        // processed even without it.
        miniMap = UIMiniMap.instance;
        if (miniMap != null)
		{
            HandlePlayer("Player");
		}

		// Each tag must be defined in the project's tag list, or FindGameObjectsWithTag throws.
		HandleTag("Enemy", MarkerEnemy);
		HandleTag("ChallengeEnemy01", MarkerEnemy);
		HandleTag("ChallengeEnemy02", MarkerEnemy);
		HandleTag("ChallengeEnemy03", MarkerEnemy);
		HandleTag("ChallengeEnemy04", MarkerEnemy);
		HandleTag("ChallengeEnemyTr", MarkerEnemy);
		HandleTag("Generator", MarkerQuest);
		HandleTag("Generator01", MarkerQuest);
	}

    #endregion
    /// <summary>
    /// Only a root object (no parent) becomes the map target; a tagged child that has an item is
    /// just logged. A root object without an item gets one with the player marker but is not made
    /// the target in this pass. With several root matches, the last one wins.
    /// </summary>
    private void HandlePlayer(string tagPlayer)
    {
        GameObject[] objs = GameObject.FindGameObjectsWithTag(tagPlayer);
        foreach (GameObject obj in objs)
        {
            NJGMapItem mapItem = (NJGMapItem)obj.GetComponent(typeof(NJGMapItem));
            if (mapItem != null)
            {
                if (obj.transform.parent == null)
                {
                    if (mapItem.type != MarkerPlayer)
                    {
                        mapItem.type = MarkerPlayer;
                    }
                    miniMap.target = obj.transform;
                    miniMap.targetTag = null;
                }
                else
                {
                    Debug.Log(string.Format("{0} NJGMapItem {1}", obj, "DELETED"));
                }
            }
            else if (obj.transform.parent == null)
            {
                mapItem = (NJGMapItem)obj.AddComponent<NJGMapItem>();
                mapItem.type = MarkerPlayer;
            }
        }
    }


    /// <summary>
    /// Adds an NJGMapItem with the given type to tagged objects that lack one, and overwrites a
    /// different type. With the default of -1, objects are left untouched.
    /// </summary>
    private void HandleTag(string tagObject, int markerType = -1)
    {
        GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(tagObject);
        foreach (GameObject gameObject in gameObjects)
        {
            NJGMapItem mapItem = (NJGMapItem)gameObject.GetComponent(typeof(NJGMapItem));
            if (mapItem == null)
            {
                if (markerType > -1)
                {
                    mapItem = (NJGMapItem)gameObject.AddComponent<NJGMapItem>();
                    mapItem.type = markerType;
                }
            }
            else if (markerType > -1 && markerType != mapItem.type)
            {
                mapItem.type = markerType;
            }
        }
    }
}
