/*
 * Registers itself as the static Instance on Awake and unregisters on destroy if still current;
 * otherwise it only holds six public integer fields, with no logic.
 */
using UnityEngine;

namespace EVDEFEN
{
    public class DebugOnGUI
        : MonoBehaviour
    {
        public static DebugOnGUI Instance;


        public static bool Instantiated
        {
            get
            {
                return Instance != null;
            }
        }

        private void Awake()
        {
            Instance = this;
        }

        private void OnDestroy()
        {
            if (Instance == this) Instance = null;
        }

        public int s1;
        public int x1;
        public int y1;

        public int s2;
        public int x2;
        public int y2;
    }
}
