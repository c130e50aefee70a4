/*
 * Empty MonoBehaviour component; its only method, Main, has no body.
 */
using UnityEngine;

[System.Serializable]
public class AnimatorRotatingMech : MonoBehaviour {

	public virtual void Main() {
	}
}
