/*
 * Draws a full-screen language picker with immediate-mode GUI, scaled from the fixed
 * Scaling.originalWidth/originalHeight layout to the real screen. Each entry of Locales.Languages
 * gets a texture button: indices 0 to 3 form the first row and every later index continues along a
 * second row. Mouse clicks are recorded in tempIndex and a controller confirm copies selectedIndex
 * into it; a differing tempIndex is then applied through changeLanguage. Controller arrows move
 * selectedIndex and switch the language at once. Leaving hands control back to MainMenuOptions
 * and, if the language changed, broadcasts OnLocalize to every GameObject.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class MainMenuLanguage : MonoBehaviour
{
	/// <summary>
	/// Set by other code to open this screen; cleared here when the screen is left.
	/// </summary>
	[NonSerialized]
	public static bool showGUI;

	/// <summary>
	/// Applied as GUI.depth and then reset to 10 on every OnGUI call, so a value written elsewhere
	/// lasts a single call.
	/// </summary>
	[NonSerialized]
	public static int guiDepth;

	/// <summary>
	/// Indexed by language index, so it and ButtonTexturesHigh need at least
	/// Locales.Languages.Length entries.
	/// </summary>
	public Texture[] ButtonTextures;

	public Texture[] ButtonTexturesHigh;

	public Texture2D launcherUpgrade1;

	public GUISkin menuSkin;

	public Texture2D buttonBox;

	public int startX = 230;

	public int startY = 150;

	public int paddingX = 15;

	public int paddingY = 50;

	public int width = 116;

	public int height = 116;

	private Vector3 scale;

	private tInput myInput;

	private bool hasFocus;

	/// <summary>
	/// Null means the next drawn frame must read Localizer.currentLanguage again; on exit it is
	/// compared with currLanguage.
	/// </summary>
	private string initialLanguage;

	private string currLanguage;

	private int currIndex;

	private int tempIndex;

	private int currX;

	private int currY;

	private int languageCount;

	private GUIStyle centeredWhiteLabel;

	private GUIStyle centeredYellowLabel;

	private Rect rectb;

	private Rect lrect;

	private int ypad = 5;

	/// <summary>
	/// Controller highlight; 99 marks the exit button rather than a language.
	/// </summary>
	private int selectedIndex;

	private bool pressed;

	private string titleText;

	private string backText;

	private Rect boxRect = new Rect(0f, 0f, 960f, 640f);

	public virtual void Awake()
	{
		myInput = tInput.Instance;
		GunGuiButtons gunGuiButtons = GunGuiButtons.GetGunGuiButtons();
		centeredWhiteLabel = gunGuiButtons.centeredLabelStyle;
		centeredYellowLabel = new GUIStyle(centeredWhiteLabel);
		centeredYellowLabel.normal.textColor = Color.yellow;
	}

	public virtual void OnDestroy()
	{
		if (hasFocus)
		{
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
	}

	public virtual void Start()
	{
		// Keeps the options menu hidden while this screen owns the GUI.
		MainMenuOptions.showGUI = false;
		initialLanguage = null;
		languageCount = Locales.Languages.Length;
	}

	/// <summary>
	/// Grid navigation for a first row of four. With 6 languages, Right from 3 wraps to 0 and Right
	/// from 5 wraps to 4. Up and Down act the same: from row two subtract 4, from row one add 4,
	/// clamped, so Down from 2 gives min(6, 5) = 5. Any arrow while on 99 just returns the
	/// highlight to currIndex.
	/// </summary>
	private void handleArrowKeys()
	{
		MainMenuLanguage mainMenuLanguage = this;
		KeyCode keyCode = myInput.OnGUIDirectionKey(this);
		if (keyCode != 0)
		{
			MenuBeep.PlayMenuBeep();
			switch (keyCode)
			{
			case KeyCode.UpArrow:
				if (selectedIndex == 99)
				{
					selectedIndex = currIndex;
				}
				else if (selectedIndex > 3)
				{
					selectedIndex -= 4;
					mainMenuLanguage.changeLanguage(selectedIndex);
				}
				else if (languageCount > 4)
				{
					selectedIndex = Mathf.Min(selectedIndex + 4, languageCount - 1);
					mainMenuLanguage.changeLanguage(selectedIndex);
				}
				break;
			case KeyCode.RightArrow:
				if (selectedIndex == 99)
				{
					selectedIndex = currIndex;
				}
				else if (selectedIndex < 3)
				{
					selectedIndex = Mathf.Min(selectedIndex + 1, languageCount - 1);
					mainMenuLanguage.changeLanguage(selectedIndex);
				}
				else if (selectedIndex == 3)
				{
					selectedIndex = 0;
					mainMenuLanguage.changeLanguage(selectedIndex);
				}
				else if (selectedIndex < languageCount - 1)
				{
					selectedIndex++;
					mainMenuLanguage.changeLanguage(selectedIndex);
				}
				else
				{
					selectedIndex = 4;
					mainMenuLanguage.changeLanguage(selectedIndex);
				}
				break;
			case KeyCode.DownArrow:
				if (selectedIndex == 99)
				{
					selectedIndex = currIndex;
				}
				else if (selectedIndex > 3)
				{
					selectedIndex -= 4;
					mainMenuLanguage.changeLanguage(selectedIndex);
				}
				else if (languageCount > 4)
				{
					selectedIndex = Mathf.Min(selectedIndex + 4, languageCount - 1);
					mainMenuLanguage.changeLanguage(selectedIndex);
				}
				break;
			case KeyCode.LeftArrow:
				if (selectedIndex == 99)
				{
					selectedIndex = currIndex;
				}
				else if (selectedIndex > 4)
				{
					selectedIndex--;
					mainMenuLanguage.changeLanguage(selectedIndex);
				}
				else if (selectedIndex == 4)
				{
					selectedIndex = languageCount - 1;
					mainMenuLanguage.changeLanguage(selectedIndex);
				}
				else if (selectedIndex > 0)
				{
					selectedIndex--;
					mainMenuLanguage.changeLanguage(selectedIndex);
				}
				else
				{
					// Left from index 0 wraps to the end of the first row, clamped when there are
					// fewer than four languages.
					selectedIndex = Mathf.Min(3, languageCount - 1);
					mainMenuLanguage.changeLanguage(selectedIndex);
				}
				break;
			}
		}
	}

	public virtual void OnGUI()
	{
		MainMenuLanguage mainMenuLanguage = this;
		GUI.depth = guiDepth;
		guiDepth = 10;
		StoryGUIlvlControlGuide.guiDepth = 0;
		StoryGUIlvlUpgradeGuide.guiDepth = 0;
		StoryGUIlvlScrapGuide.guiDepth = 0;
		// Maps the fixed design layout onto the current screen size; the previous matrix is saved
		// so it can be restored at the end.
		scale.x = (float)Screen.width / Scaling.originalWidth;
		scale.y = (float)Screen.height / Scaling.originalHeight;
		scale.z = 1f;
		Matrix4x4 matrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		if (showGUI)
		{
			if (!hasFocus)
			{
				myInput.SetFocus(this);
				hasFocus = true;
			}
			GUI.skin = menuSkin;
			GUI.Box(new Rect(0f, 0f, Scaling.originalWidth, Scaling.originalHeight), new GUIContent(launcherUpgrade1));
			GUI.Label(new Rect(46f, 20f, 500f, 200f), titleText);
			if (tInput.hasController)
			{
				mainMenuLanguage.handleArrowKeys();
			}
			// First frame after opening: scans backwards for the active language. If it is not
			// listed, currIndex ends at -1 and selectedIndex is left unchanged.
			if (initialLanguage == null)
			{
				initialLanguage = Localizer.currentLanguage;
				currLanguage = initialLanguage;
				currIndex = languageCount - 1;
				while (currIndex >= 0)
				{
					if (Locales.Languages[currIndex] == currLanguage)
					{
						selectedIndex = currIndex;
						break;
					}
					currIndex--;
				}
				Localize();
			}
			GUI.Box(boxRect, new GUIContent(buttonBox));
			pressed = false;
			currX = startX;
			currY = startY;
			tempIndex = currIndex;
			for (int i = 0; i < languageCount; i++)
			{
				rectb = new Rect(currX, currY, width, height);
				// A click on the already active language is ignored, so pressed stays false.
				if (GUI.Button(rectb, mainMenuLanguage.getTexture(i, i == tempIndex)) && tempIndex != i)
				{
					MenuBeep.PlayMenuBeep();
					tempIndex = i;
					pressed = true;
					Debug.Log(string.Concat(new object[] { "Language BUTTON selected=", i }));
				}
				if (i == currIndex)
				{
					mainMenuLanguage.centeredLabel(rectb, selectedIndex == currIndex);
				}
				// After the fourth button, drawing restarts at startX one row down.
				if (i == 3)
				{
					currX = startX;
					currY = startY + height + paddingY;
				}
				else
				{
					currX += width + paddingX;
				}
			}
			if (selectedIndex != 99)
			{
				// The controller confirm only applies the highlighted language when no click was
				// registered this frame.
				if (!pressed && myInput.GetFaceButtonA1(this))
				{
					pressed = true;
					tempIndex = selectedIndex;
					Debug.Log(string.Concat(new object[] { "Language A1 KEY selected=", selectedIndex }));
				}
			}
			// Clicks and a controller confirm are both recorded in tempIndex and applied here
			// only when they differ from the active index.
			if (currIndex != tempIndex)
			{
				mainMenuLanguage.changeLanguage(tempIndex);
			}
			rectb = new Rect(18f, 492f, 128f, 128f);
			// After a choice, the highlight moves to the exit button, so the next confirm closes
			// the screen and the next arrow returns to the language.
			if (pressed)
			{
				selectedIndex = 99;
				OG.DONE_BUTTON(rectb, null, false);
			}
			else
			{
				// With the highlight on exit, the button, A1, B2 or escape/select all close.
				// Otherwise A1 is left for choosing languages, and only the button, B2 or
				// escape/select close.
				if (selectedIndex == 99)
				{
					MainMenuLanguage mainMenuLanguage1 = this;
					bool flag = OG.DONE_BUTTON(rectb, null, true);
					if (!flag)
					{
						flag = myInput.GetFaceButtonA1(this);
					}
					if (!flag)
					{
						flag = myInput.GetFaceButtonB2(this);
					}
					if (!flag)
					{
						flag = myInput.GetEscapeOrSelectButton(this);
					}
					mainMenuLanguage1.pressed = flag;
				}
				else
				{
					MainMenuLanguage mainMenuLanguage2 = this;
					bool flag1 = OG.BACK_BUTTON(rectb, null, false);
					if (!flag1)
					{
						flag1 = myInput.GetFaceButtonB2(this);
					}
					if (!flag1)
					{
						flag1 = myInput.GetEscapeOrSelectButton(this);
					}
					mainMenuLanguage2.pressed = flag1;
				}
				if (pressed)
				{
					MenuBeep.PlayMenuBeep();
					MainMenuOptions.showGUI = true;
					showGUI = false;
					// Only a real change triggers the broadcast, letting other components refresh
					// their text; receivers are optional.
					if (currLanguage != initialLanguage)
					{
						GameObject[] gameObjectArray = FindObjectsOfType(typeof(GameObject)) as GameObject[];
						int num = 0;
						for (int j = gameObjectArray.Length; num < j; num++)
						{
							gameObjectArray[num].BroadcastMessage("OnLocalize", SendMessageOptions.DontRequireReceiver);
						}
					}
					// Forces the next opening to re-read the current language.
					initialLanguage = null;
				}
			}
			OG.CENTERED_LABEL(backText);
		}
		// Releases input focus on the first frame the screen is hidden.
		if (!showGUI && hasFocus)
		{
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
		GUI.matrix = matrix;
	}

	private Texture getTexture(int index, bool selected)
	{
		if (!selected)
		{
			return ButtonTextures[index];
		}
		return ButtonTexturesHigh[index];
	}

	/// <summary>
	/// Always updates currIndex, but touches Localizer and the cached texts only when the language
	/// actually differs.
	/// </summary>
	private void changeLanguage(int newIndex)
	{
		currIndex = newIndex;
		if (Localizer.currentLanguage != Locales.Languages[currIndex])
		{
			currLanguage = Locales.Languages[currIndex];
			Localizer.currentLanguage = currLanguage;
			Localize();
		}
	}

	public virtual void Localize()
	{
		backText = Localizer.Get("button.back");
		titleText = Localizer.Get("menu.language");
	}

	/// <summary>
	/// Places a label below the button and widens it on both sides by lrect's height. The label
	/// shows Localizer's "name" text, yellow when highlighted.
	/// </summary>
	private void centeredLabel(Rect master, bool selected)
	{
		lrect.x = master.x - lrect.height;
		lrect.xMax = master.xMax + lrect.height;
		lrect.y = master.y + master.height + ypad;
		lrect.yMax = master.yMax + lrect.height + ypad;
		GUI.Label(lrect, Localizer.Get("name"), (!selected ? centeredWhiteLabel : centeredYellowLabel));
	}
}
