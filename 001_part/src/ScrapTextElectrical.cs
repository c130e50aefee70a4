/*
 * Empty MonoBehaviour component; its only member is a no-op Main.
 */
using UnityEngine;

using EVDEFEN;

[System.Serializable]
public class ScrapTextElectrical : MonoBehaviour {
	public void Main() {}
}
