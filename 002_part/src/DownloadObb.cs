/*
 * Startup screen that draws a logo, asks for the expansion files to be fetched on Android when
 * neither the main nor the patch OBB path is found, and then loads SplashScreen.
 */
using UnityEngine;

public class DownloadObb : MonoBehaviour
{
	public Texture TGLogo;

	// Use this for initialization
	void Start ()
	{
	}

	bool sceneLoading = false;
	
	public void OnGUI()
	{
		// The 256-pixel box is offset by 128 from the screen centre so that it sits centred.
		GUI.Box(new Rect(Screen.width / 2 - 128, Screen.height / 2 - 128, 256, 256), TGLogo);

			if (!GooglePlayDownloader.RunningOnAndroid())
			{
				if(A.Log) {Debug.LogWarning("Use GooglePlayDownloader only on Android device!");}
			}
			else
			{
				string expPath = GooglePlayDownloader.GetExpansionFilePath();
				if (expPath == null)
				{
					Debug.LogError("External storage is not available!");
				}
				else
				{
					string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
					string patchPath = GooglePlayDownloader.GetPatchOBBPath(expPath);

					if (mainPath == null && patchPath == null)
					{
						if(A.Log) {Debug.LogWarning("Fetch OBBs");}
						GooglePlayDownloader.FetchOBB();
					}
				}
			}
	
			// OnGUI can run several times per frame, so the flag makes sure LoadLevel is requested
			// only once.
			if (!sceneLoading) {
				Application.LoadLevel ("SplashScreen");
				sceneLoading = true;
			}
	}
}
