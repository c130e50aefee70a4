/*
 * Empty MonoBehaviour component whose only member is a no-op Main method.
 */
using UnityEngine;

using EVDEFEN;

[System.Serializable]
public class GameModelMini : MonoBehaviour {
	public void Main() {}
}
