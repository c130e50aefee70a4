/*
 * Shows an exit confirmation dialog on Android, and only there: on any other platform the
 * component destroys itself in Awake. While the static showGUI is true, each OnGUI pass freezes
 * Time.timeScale, takes input focus on the first pass and draws an OK and a Back button, scaled
 * from the reference resolution. defaultButtonSelected records which button is highlighted and
 * decides which controller inputs trigger which button. OK saves a dirty game, calls the Android
 * exit and then runs OnCancel. Back runs OnCancel alone, which restores the main buttons when a
 * dispatcher parent exists, sets the time scale back to 1 and clears showGUI. Focus is released in
 * that same pass.
 */
using UnityEngine;
using Melrotor;

[RequireComponent (typeof (AudioSource))]

public class GuiExitGame : MonoBehaviour
{

    static public bool showGUI = false;
    public Texture2D launcherUpgrade1;
	public GUISkin menuSkin;
	Vector3 scale;
	tInput myInput;
	bool hasFocus = false;
    /// <summary>
    /// True means OK is highlighted, false means Back; it is set to true each time the dialog gains
    /// focus.
    /// </summary>
    bool defaultButtonSelected;

	static float  sWidth  = Scaling.originalWidth;		// screen width
	static float  sHeight = Scaling.originalHeight;		// screen height
	static int guiDepth = 8;

    static Rect rectA1 = new Rect(195, 330, 135, 77);
    static Rect rectB2 = new Rect(610, 330, 135, 77);

    bool pressedA1;
    bool pressedB2;


    void Awake()
	{
        // On other platforms myInput stays unset, but hasFocus is still false, so OnDestroy never
        // reaches UnsetFocus.
        if (Application.platform != RuntimePlatform.Android)
            Destroy(this);
        else
		    myInput = tInput.Instance;
	}
	
	void  OnDestroy()
	{
		if( hasFocus )
		{
			myInput.UnsetFocus( this );
			hasFocus = false;
		}
	}

    void OnExit()
    {
        if (A.Log)Debug.Log("ON EXIT (game)");

        // The game is saved only when a game data instance exists and the save is flagged dirty.
        if (GameData.INSTANCE != null && SaveGame.IsDirty)
            GameModel.SaveGameModel();

        if (Application.platform == RuntimePlatform.Android)
        {
            BootLoader.DoExitAndroid();
        }

        // OnCancel then runs in the same call, so the time scale and showGUI are restored on the
        // exit path too.
        OnCancel();
    }

    void OnCancel()
    {
        if (A.Log) Debug.Log("ON CANCEL (exit)");

        // Menus are restored only when a dispatcher parent exists; time scale is restored always.
        if (GameData.INSTANCE != null)
        {
            if (GameData.INSTANCE.dispatcherParent != null)
            {
                MainMenuRotatingMech.ShowMainButtons = true;
                TGEventProxy.ShowNGUI(this);
            }
        }
        // Only a scale of 0 is reset to 1; any other value is left unchanged.
        if (Time.timeScale == 0)
            Time.timeScale = 1;
        showGUI = false;
    }

    void handleArrowKeys()
    {
        KeyCode code = myInput.OnGUIDirectionKey(this);

        if (code != KeyCode.None)
        {
            MenuBeep.PlayMenuBeep();
            // With only two buttons, every arrow key just toggles the highlight; pressing Left
            // twice, for example, returns to OK.
            switch (code)
            {
                case KeyCode.LeftArrow: defaultButtonSelected = !defaultButtonSelected;
                    break;
                case KeyCode.RightArrow: defaultButtonSelected = !defaultButtonSelected;
                    break;
                case KeyCode.DownArrow: defaultButtonSelected = !defaultButtonSelected;
                    break;
                case KeyCode.UpArrow: defaultButtonSelected = !defaultButtonSelected;
                    break;
            }
        }
    }

	void OnGUI()
	{
        GUI.depth = guiDepth;
		sWidth  = Screen.width;
		sHeight = Screen.height;
		scale.x = sWidth  / Scaling.originalWidth;		// calculate hor scale
		scale.y = sHeight / Scaling.originalHeight;		// calculate vert scale
	
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix;					// save current matrix
	
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

		if( showGUI ) 
		{
			InGameUI.showGUI = false;

			// First pass of a showing: the selection is reset so OK starts highlighted.
			if( !hasFocus )
			{
				myInput.SetFocus( this );
				hasFocus = true;
                OG.RESET_GUIDES();
                defaultButtonSelected = true;
			}
			
			// Set on every pass while shown, so the game stays frozen until OnCancel sets the
			// scale back to 1.
			Time.timeScale = 0;
			GUI.skin = menuSkin;
			GUI.Box(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight),new GUIContent(launcherUpgrade1));
            GUI.Label(new Rect(190, 100, 960, 200), Localizer.Get("disp.are.you.sure"));

            if (tInput.hasController) handleArrowKeys();
		
            // With OK highlighted, A1 confirms and B2 or escape/select cancels; with Back
            // highlighted, A1 also cancels, so A1 always triggers the highlighted button.
            if (defaultButtonSelected)
            {
                OG.RESET_GUIDES();
                pressedA1 = OG.DONE_BUTTON(rectA1, null, true) || myInput.GetFaceButtonA1(this);
                pressedB2 = OG.BACK_BUTTON(rectB2, null, false) || myInput.GetFaceButtonB2(this) || myInput.GetEscapeOrSelectButton(this);
            }
            else
            {
                OG.SET_GUIDES_SELECTION_ONLY();
                pressedA1 = OG.DONE_BUTTON(rectA1, null, false);
                pressedB2 = OG.BACK_BUTTON(rectB2, null, true) || myInput.GetFaceButtonA1(this) || myInput.GetFaceButtonB2(this) || myInput.GetEscapeOrSelectButton(this);
            }
            if (pressedA1) { // 1 - yes exit
                MenuBeep.PlayMenuBeep();
                OnExit();

            }
            OG.CENTERED_LABEL(rectA1, Localizer.Get("button.ok"));
            if (pressedB2)
            {
                MenuBeep.PlayMenuBeep();
                OnCancel();

            }
            OG.CENTERED_LABEL(rectB2, Localizer.Get("button.back"));

		}
		
		// Placed after both button checks, so focus is released in the same pass in which OnCancel
		// cleared showGUI.
		if( !showGUI && hasFocus )
		{
			myInput.UnsetFocus( this );
			hasFocus = false;
            OG.RESET_GUIDES();
		}
		
		GUI.matrix = svMat;						// restore matrix	
	}

}
