/*
 * Holds only a static showGUI flag, initially false; no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class StoryGUIlvlPractice : MonoBehaviour
{
	[System.NonSerialized] public static bool showGUI = false;
}
