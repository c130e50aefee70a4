using UnityEngine;

/// <summary>
/// Sits under TGEventDispatcher's PanelTutorial, which asks it before the menu opens and tells it
/// when the menu button was used. The scene can keep the menu shut while a tutorial step needs the
/// player elsewhere. The gun menu itself ends the tutorial (GunMenuGUI clears ShowNewTutorial).
/// </summary>
public class Tutorial2Dispatcher : MonoBehaviour
{
	public bool menuAllowed = true;

	public bool isMenuAllowed()
	{
		return menuAllowed;
	}

	public void OnMenuButtonCLicked()
	{
		if (A.Log) Debug.Log("Tutorial2Dispatcher.OnMenuButtonCLicked");
	}
}
