/*
 * Component holding no fields and having only an empty constructor.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuLevel2Enter : MonoBehaviour
{
    public MainMenuLevel2Enter()
    {
    }
}
