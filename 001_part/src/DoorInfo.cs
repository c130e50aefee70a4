/*
 * Draws a full-screen message panel for the blast door, scaled from the reference resolution in
 * Scaling to the current screen, with a background texture, a render-texture inset, typewriter
 * text, a title and a done button. It does this in each OnGUI pass while the static showGUI is
 * true. On the first such pass it sends the pause message, takes input focus and hides the other
 * menu GUI. Pressing the done button or the A1 face button resumes the game, re-enables both
 * detonators and clears showGUI. Focus is then released later in that same pass, or in OnDestroy.
 */
using UnityEngine;

[RequireComponent (typeof (GUIText))]

public class DoorInfo : MonoBehaviour
{
	public AudioClip beep;
	public Texture forwardBtnTexture;
	public GUISkin menuSkin;
	public RenderTexture TacticalAIRenderTexture;

	Vector3 scale;
	/// <summary>
	/// Makes the pause message go out only once per showing; it is set back to true on dismissal so
	/// the next showing pauses again.
	/// </summary>
	bool firstTime = true;

	tInput myInput;
	bool hasFocus = false;
	
	TypeWriterText typeWriter = new TypeWriterText();
	
	/// <summary>
	/// Static, so every DoorInfo instance shares one flag; this class only ever clears it.
	/// </summary>
	static public bool showGUI = true;

	static public float  sWidth = Scaling.originalWidth;		// screen width
	static public float  sHeight = Scaling.originalHeight;		// screen height

	public Texture launcherUpgrade1;

	void Awake()
	{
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
	
	void Start ()
	{
		typeWriter.SetFullText( Localizer.Get( "disp.blastdoor" ) );
	}
	
	void OnGUI()
	{
		sWidth  = Screen.width;
		sHeight = Screen.height;
		// For example, a screen twice the reference width gives scale.x = 2, so the button rect at
		// x 796 lands at pixel 1592.
		scale.x = sWidth  / Scaling.originalWidth;		// calculate hor scale
		scale.y = sHeight / Scaling.originalHeight;		// calculate vert scale
	
		scale.z = 1;
		// The scaled matrix is swapped in only for this pass, and the saved one is put back at the
		// end so later GUI code draws unscaled.
		Matrix4x4 svMat = GUI.matrix;					// save current matrix
	
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		if( showGUI )
		{
			if( firstTime )
			{
				firstTime = false;
				ObjectActivation.SendPauseMessage();
			}
			
			if( !hasFocus )
			{
				myInput.SetFocus( this );
				hasFocus = true;
			}
			MenuButtonPlayingLevels.showMenuButton = false;
			LoadingScreen.showGUI = false;
			
			TGEventProxy.HideNGUI( this );
			
			GUI.skin = menuSkin;
			GUI.Box(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight),new GUIContent(launcherUpgrade1));
			GUI.Box( new Rect ( 30, 30, 128, 128 ), TacticalAIRenderTexture );

			GUI.Box( new Rect ( 0.5f, 95, Scaling.originalWidth, Scaling.originalHeight ), typeWriter.GetText() );
		
			if (OG.DONE_BUTTON_SOLO(new Rect(796, 507, 128, 128), forwardBtnTexture) ||
			    myInput.GetFaceButtonA1(this))
			{
				MusicManager.PlayOneShot( audio, beep );
				// Go back to the game:
				MenuButtonPlayingLevels.showMenuButton = true;
				DetonatorInstantiation.DetonatorPossible = true;
				DetonatorInstantiation2.Detonator02Possible = true;
				LoadingScreen.showGUI = false;
				firstTime = true;
				ObjectActivation.SendResumeMessage();
				TGEventProxy.ShowNGUI( this );
				showGUI = false;
			}
            
			OG.CENTERED_LABEL( Localizer.Get("button.done"));
			
			GUI.Label(new Rect(460,25,200,60), Localizer.Get( "menu.tactail" ));
		}

		// Runs after the button check, so focus is released in the same pass that dismisses the
		// panel.
		if( !showGUI && hasFocus )
		{
			myInput.UnsetFocus( this );
			hasFocus = false;
		}
		
		GUI.matrix = svMat;						// restore matrix	
	}
}
