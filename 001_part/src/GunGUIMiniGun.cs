/*
 * Six empty classes derive from X and add nothing, so X's static gun flags can be reached through
 * each of them.
 */
using UnityEngine;

[System.Serializable]
public class GunGUIMiniGun : X {
		}

[System.Serializable]
public class GunGUIDefaultGun : X {
		}

[System.Serializable]
public class GunGUICanonGun : X {
		}

[System.Serializable]
public class GunGUIMPx3 : X {
		}

[System.Serializable]
public class GunGUIPlasma01 : X {
		}

[System.Serializable]
public class GunGUICoreD : X {
}
