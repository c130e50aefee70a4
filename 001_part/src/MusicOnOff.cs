/*
 * Holds one audio clip for each difficulty level.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicOnOff : MonoBehaviour
{
    public AudioClip DifficultyEasy;
    public AudioClip DifficultyMedium;
    public AudioClip DifficultyHard;
}
