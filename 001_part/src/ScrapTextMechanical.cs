/*
 * Empty MonoBehaviour component containing only a no-op Main method.
 */
using UnityEngine;

using EVDEFEN;

[System.Serializable]
public class ScrapTextMechanical : MonoBehaviour {
	public void Main() {}
}
