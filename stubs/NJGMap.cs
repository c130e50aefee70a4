// Stand-in for the NJG minimap (outside Unity library): NJGMap, NJGMapItem (map markers, all enabled
// ones in NJGMapItem.list) and UIMiniMap (the map view). State only; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class NJGMap : MonoBehaviour
{
}

public class NJGMapItem : MonoBehaviour
{
	public static List<NJGMapItem> list = new List<NJGMapItem>();

	/// <summary>The marker kind.</summary>
	public int type;

	void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	void OnDisable() { list.Remove(this); }
	void OnDestroy() { list.Remove(this); }
}

public class UIMiniMap : MonoBehaviour
{
	public static UIMiniMap instance;

	public Transform target;
	public string targetTag = "Player";
	public bool rotateWithPlayer;
	public bool limitBounds = true;

	void Awake() { instance = this; }
	void OnDestroy() { if (instance == this) instance = null; }

	/// <summary>Nothing is drawn and nothing reads the map's visibility back, so none is kept.</summary>
	public void Show() { }
	public void Hide() { }
}
