/*
 * Empty MonoBehaviour component with just a no-op Main method.
 */
using UnityEngine;

[System.Serializable]
public class ScrapIndicatorPlayingLevels : MonoBehaviour {
	public void Main() {}
}
