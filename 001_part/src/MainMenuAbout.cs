/*
 * Draws the About screen with Unity's immediate-mode GUI whenever the static showGUI flag is set,
 * scaling a fixed design-resolution layout to the screen. While shown it holds tInput focus, which
 * it takes once and releases when hidden or destroyed. Outside MyGamez and mini-game builds it
 * shows link buttons at indices 0 and 1, plus an EULA link at index 2 on Android. Index 3 is the
 * back button, which hands control to MainMenuOptions by flipping both static showGUI flags.
 * Controller users move selectedIndex with handleArrowKeys and confirm with the A1 face button.
 */
using UnityEngine;
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class MainMenuAbout : MonoBehaviour
{
	/// <summary>
	/// When true, OnGUI draws the screen and takes input focus; the back action clears it.
	/// </summary>
	[System.NonSerialized]
	public static bool showGUI;
	
	/// <summary>
	/// Rebuilt on every OnGUI call as screen size divided by design size, with z kept at 1.
	/// </summary>
	[System.NonSerialized]
	public static Vector3 scale;
	
	[System.NonSerialized]
	public static float sWidth = Scaling.originalWidth;
	
	[System.NonSerialized]
	public static float sHeight = Scaling.originalHeight;
	
	public Texture UrlbtnTexture;
	
	public Texture ComicUrlbtnTexture;
	
	public Texture Comic02UrlbtnTexture;
	
	public Texture launcherUpgrade1;
	
	public Texture ComicImage;
	
	public GUISkin menuSkin;
	
	/// <summary>
	/// 0 and 1 are the link buttons, 2 the EULA link and 3 the back button; it is reset to 0 each
	/// time focus is taken.
	/// </summary>
	public int selectedIndex;
	
	private tInput myInput;
	
	private bool hasFocus;
	
	private bool isSelected;
	
	private bool showWebsite;
	
	private bool showComic;
	
	private bool showEula;
	
	private GUIStyle normalLabel;
	
	private GUIStyle yellowLabel;
	

	
	public virtual void  Awake()
	{
		this.myInput = tInput.Instance;
		// The EULA link appears only on Android, and no links appear at all in MyGamez or
		// mini-game builds.
		if (BootLoader.IsMyGamezLoaded || BootLoader.IsMiniGame)
		{
			this.showWebsite = false;
			this.showComic = false;
			this.showEula = false;
		}
		else
		{
			this.showWebsite = true;
			this.showComic = true;
			this.showEula = UnityEngine.Application.platform == RuntimePlatform.Android;
		}
		GunGuiButtons temp_0 = GunGuiButtons.GetGunGuiButtons();
		// The style is copied, so turning off word wrap and recoloring leave the shared style
		// unchanged.
		this.normalLabel = new GUIStyle(temp_0.wrappedLabelStyle);
		this.normalLabel.wordWrap = false;
		this.yellowLabel = new GUIStyle(this.normalLabel);
		this.yellowLabel.normal.textColor = OG.hlColor;
	}
	
	public virtual void  OnDestroy()
	{
		if (this.hasFocus)
		{
			this.myInput.UnsetFocus(this);
			this.hasFocus = false;
		}
	}
	
	/// <summary>
	/// Moves selectedIndex through 0 to 3 with wraparound and skips 2 when the EULA link is hidden;
	/// left and right only beep. Without the EULA, Down from 1 gives 2, which jumps to 3, and Up
	/// from 0 gives -1, which wraps to 3.
	/// </summary>
	private void  handleArrowKeys()
	{
		KeyCode tKey = this.myInput.OnGUIDirectionKey(this);
		if (tKey != KeyCode.None)
		{
			MenuBeep.PlayMenuBeep();
			switch (tKey)
			{
				case KeyCode.LeftArrow:
				{
					break;
				}
				case KeyCode.RightArrow:
				{
					break;
				}
				case KeyCode.UpArrow:
				{
					selectedIndex--;
					if (selectedIndex < 0)
					{
						selectedIndex = 3;
					}
					else
					{
						if (selectedIndex == 2 && !showEula)
						{
							selectedIndex = 2 - 1;
						}
					}
					break;
				}
				case KeyCode.DownArrow:
				{
					selectedIndex++;
					if (selectedIndex > 3)
					{
						selectedIndex = 0;
					}
					else
					{
						if (selectedIndex == 2 && !showEula)
						{
							selectedIndex = 2 + 1;
						}
					}
					break;
				}
			}
		}
	}
	
	public virtual void  OnGUI()
	{
		MainMenuAbout me = this;
		sWidth = UnityEngine.Screen.width;
		sHeight = UnityEngine.Screen.height;
		scale.x = sWidth / Scaling.originalWidth;
		scale.y = sHeight / Scaling.originalHeight;
		scale.z = 1;
		// Saved so the scaled matrix is restored at the end and does not leak into other GUI code.
		Matrix4x4 saveMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		if (MainMenuAbout.showGUI)
		{
			// Focus is taken only on the first shown frame, so the cursor reset happens once per
			// opening.
			if (!this.hasFocus)
			{
				this.myInput.SetFocus(this);
				this.hasFocus = true;
				this.selectedIndex = 0;
				OG.RESET_GUIDES();
			}
			GUI.skin = this.menuSkin;
			GUI.Box(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight), new GUIContent(this.launcherUpgrade1));
			GUI.Box(new Rect(682, 20, 265, 265), new GUIContent(this.ComicImage));
			GUI.Label(new Rect(796, 303, 265, 50), BootLoader.bundleVersion);
			GUI.Label(new Rect(46, 20, 500, 200), Localizer.Get("menu.about"));
			GUI.Label(new Rect(280, 21, 800, 300), Localizer.Get("menu.a"));
			if (tInput.hasController)
			{
				me.handleArrowKeys();
			}
			int tIndex;
			// tIndex is the y position of the credits text, which sits higher when there is no
			// link block above it.
			if (BootLoader.IsMyGamezLoaded || BootLoader.IsMiniGame)
			{
				tIndex = 200;
			}
			else
			{
				tIndex = 374;
				GUI.Label(new Rect(280, 71, 200, 200), Localizer.Get("menu.visit"));
				// isSelected is reused for each button in turn; it drives both A1 activation and
				// the yellow label.
				isSelected = selectedIndex == 0;
				if (GUI.Button(new Rect(222, 99, 438, 39), this.UrlbtnTexture) || isSelected && myInput.GetFaceButtonA1(this))
				{
					MenuBeep.PlayMenuBeep();
					selectedIndex = 0;
					UnityEngine.Application.OpenURL(Localizer.Get("link.melrotor.url"));
				}
				GUI.Label(new Rect(280, 105, 250, 128), Localizer.Get("link.melrotor.text"), !isSelected ? normalLabel : yellowLabel);
				if (showEula)
				{
					GUI.Label(new Rect(280, 149, 800, 200), Localizer.Get("menu.readforandroid"));
				}
				GUI.Label(new Rect(280, 173, 800, 200), Localizer.Get("menu.free"));
				isSelected = selectedIndex == 1;
				if (GUI.Button(new Rect(222, 199, 438, 39), this.UrlbtnTexture) || isSelected && myInput.GetFaceButtonA1(this))
				{
					MenuBeep.PlayMenuBeep();
					selectedIndex = 1;
					UnityEngine.Application.OpenURL(Localizer.Get("link.comic.url"));
				}
				GUI.Label(new Rect(280, 205, 250, 128), Localizer.Get("link.comic.text"), !isSelected ? normalLabel : yellowLabel);
				if (showEula)
				{
					isSelected = selectedIndex == 2;
					if (GUI.Button(new Rect(222, 252, 438, 39), this.UrlbtnTexture) || isSelected && myInput.GetFaceButtonA1(this))
					{
						MenuBeep.PlayMenuBeep();
						selectedIndex = 2;
						UnityEngine.Application.OpenURL(Localizer.Get("link.eula.url"));
					}
					GUI.Label(new Rect(280, 258, 250, 128), Localizer.Get("link.eula.text"), !isSelected ? normalLabel : yellowLabel);
				}
				GUI.Label(new Rect(280, 303, 800, 200), Localizer.Get("menu.email"));
				GUI.Label(new Rect(280, 339, 800, 200), Localizer.Get("menu.copyright", EVDEFEN.GameConstants.COPYRIGHT_YEAR));
			}
			GUI.Label(new Rect(280, tIndex, 800, 500), Melrotor.GameData.INSTANCE.GetGreditTexts());
			isSelected = selectedIndex == 3;
			// Back fires on a click, on A1 while index 3 is selected, or on B2 or escape/select at
			// any index.
			if (OG.BACK_BUTTON(new Rect(796, 507, 128, 128), null, isSelected) || 
				isSelected && myInput.GetFaceButtonA1(this) || 
				myInput.GetFaceButtonB2(this) || 
				myInput.GetEscapeOrSelectButton(this))
			{
				MenuBeep.PlayMenuBeep();
				MainMenuOptions.showGUI = true;
				MainMenuAbout.showGUI = false;
			}
			OG.CENTERED_LABEL(Localizer.Get("button.done"));
		}
		// This also runs on the frame back was chosen, so focus is released at once.
		if (!MainMenuAbout.showGUI && this.hasFocus)
		{
			this.myInput.UnsetFocus(this);
			this.hasFocus = false;
		}
		GUI.matrix = saveMat;
	}
	
	public virtual void  Main()
	{
	}
	
}
