/*
 * Draws the difficulty picker: six levels in two rows of three, where only levels up to the
 * highest reached can be chosen. While showGUI is set, OnGUI rereads the current and maximum
 * levels from GameModel each frame. Every choice, whether a click or a controller arrow in
 * handleArrowKeys, is written straight to GameModel and shows on the next frame. selectedIndex 0
 * stands for the bottom-left done/back button and any other value for a level. Confirming a level
 * moves the cursor to that button, and pressing it closes the screen and restores the main
 * buttons. Input focus is held while shown and released when hidden or destroyed.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class MainMenuDifficulty : MonoBehaviour
{
	/// <summary>
	/// Applied to GUI.depth at the start of OnGUI, which then sets it to 10.
	/// </summary>
	[System.NonSerialized]
	public static int guiDepth;
	
	[System.NonSerialized]
	public static bool showGUI;
	
	/// <summary>
	/// Holds three textures per level in the order normal, disabled, pressed, so level i uses
	/// entries (i-1)*3 to (i-1)*3+2 and 18 are needed.
	/// </summary>
	public Texture[] Difficulty;
	
	public Texture2D buttonBox;
	
	public Texture2D launcherUpgrade1;
	
	public GUISkin menuSkin;
	
	/// <summary>
	/// baseX and baseY are added to every level button's position.
	/// </summary>
	public int baseX;
	
	public int baseY;
	
	private Vector3 scale;
	
	private tInput myInput;
	
	private bool hasFocus;
	
	private string mLanguage;
	
	[System.NonSerialized]
	public static float sWidth = Scaling.originalWidth;
	
	[System.NonSerialized]
	public static float sHeight = Scaling.originalHeight;
	
	private int difficulty;
	
	private int maxDifficulty;
	
	private GUIStyle centeredWhiteLabel;
	
	private GUIStyle centeredYellowLabel;
	
	private Rect brect;
	
	private Rect lrect;
	
	private int ypad = 5;
	
	private Rect rectb;
	
	private Rect rect2;
	
	/// <summary>
	/// 0 means the done/back button and 1 to 6 a level; while navigating the grid it is kept equal
	/// to difficulty.
	/// </summary>
	private int selectedIndex;
	
	/// <summary>
	/// Set when a level is confirmed this frame or when the bottom button fires.
	/// </summary>
	private bool pressed;
	
	private int texIndex;
	
	/// <summary>
	/// 20 + 128 + 20 = 168, so a small button sits centered in the slot of the large current-level
	/// button.
	/// </summary>
	private int dOffsetX = 20;
	
	private int dOffsetY = 20;
	
	private int addOffset;
	
	/// <summary>
	/// Index 0 is a placeholder so the arrays are indexed by level; levels 1 to 3 form the top row
	/// and 4 to 6 the bottom row.
	/// </summary>
	private int[] xPos = new int[]{0, 230, 398, 566, 230, 398, 566};
	
	private int[] yPos = new int[]{0, 90, 90, 90, 328, 328, 328};
	
	private Rect boxRect = new Rect(0, 0, 960, 640);
	
	/// <summary>
	/// Index 0 is an unused placeholder; Localize replaces only menuText entries 1 to 6.
	/// </summary>
	private string[] menuKey = new string[]{"x", "difficulty.disturbed", "difficulty.insane", "difficulty.paranoid", "difficulty.psychotic", "difficulty.nightmare", "difficulty.descent"};
	
	private string[] menuText = new string[]{"x", "DISTURBED", "INSANE", "PARANOID", "PSYCHOTIC", "NIGHTMARE", "DESCENT"};
	

	
	public virtual void  Awake()
	{
		this.myInput = tInput.Instance;
		GunGuiButtons temp_0 = GunGuiButtons.GetGunGuiButtons();
		this.centeredWhiteLabel = temp_0.centeredLabelStyle;
		this.centeredYellowLabel = new GUIStyle(this.centeredWhiteLabel);
		this.centeredYellowLabel.normal.textColor = UnityEngine.Color.yellow;
		// Starts at 252 by 84; centeredLabel keeps the 84 height and recomputes the rest on each
		// call.
		this.lrect = new Rect(0, 0, 252, 84);
	}
	
	public virtual void  OnDestroy()
	{
		if (this.hasFocus)
		{
			this.myInput.UnsetFocus(this);
			this.hasFocus = false;
		}
	}
	
	public virtual void  Start()
	{
		this.Localize();
		GameModel gameModel = GameModel.GetInstance();
		// These are initial values only; OnGUI rereads both from GameModel while the screen is
		// shown.
		this.maxDifficulty = gameModel.GetDifficultyLevelReached();
		this.selectedIndex = gameModel.GetDifficultyLevel();
	}
	
	public virtual void  OnLocalize()
	{
		// Re-localizes only when the language actually changed.
		if ((Localizer.currentLanguage != this.mLanguage))
		{
			this.mLanguage = Localizer.currentLanguage;
			this.Localize();
		}
	}
	
	public virtual void  Localize()
	{
		for (int i = 1; i < this.menuKey.Length; i++)
		{
			this.menuText[i] = Localizer.Get(this.menuKey[i]);
		}
	}
	
	/// <summary>
	/// From the bottom button (index 0), any arrow only moves the cursor to the current level.
	/// Otherwise each move changes the level itself and saves it to GameModel.
	/// </summary>
	private void  handleArrowKeys()
	{
		KeyCode tKey = this.myInput.OnGUIDirectionKey(this);
		if (tKey != KeyCode.None)
		{
			MenuBeep.PlayMenuBeep();
			switch (tKey)
			{
				// Up and Down share one rule that swaps rows. From the top row the target is the
				// level below, capped at maxDifficulty: 2 with max 4 gives min(5, 4) = 4, and with
				// max 3 or less nothing changes. From the bottom row the level drops by 3, so 5
				// gives 2.
				case KeyCode.UpArrow:
				{
					if (this.selectedIndex == 0)
					{
						this.selectedIndex = this.difficulty;
					}
					else
					{
						if (this.selectedIndex <= 3)
						{
							if (this.maxDifficulty > 3)
							{
								this.difficulty = Mathf.Min(this.selectedIndex + 3, this.maxDifficulty);
								this.selectedIndex = this.difficulty;
								GameModel.GetInstance().SetDifficultyLevel(this.difficulty);
							}
						}
						else
						{
							this.difficulty -= 3;
							this.selectedIndex = this.difficulty;
							GameModel.GetInstance().SetDifficultyLevel(this.difficulty);
						}
					}
					break;
				}
				// Right walks along a row and wraps within it: 3 wraps to 1, and the highest
				// reached bottom-row level wraps to 4 (with max 6, 6 gives 4). In the top row it
				// stops at the max, so 2 with max 2 stays 2.
				case KeyCode.RightArrow:
				{
					if (this.selectedIndex == 0)
					{
						this.selectedIndex = this.difficulty;
					}
					else
					{
						if (this.difficulty < 3)
						{
							this.difficulty = Mathf.Min(this.difficulty + 1, this.maxDifficulty);
							this.selectedIndex = this.difficulty;
							GameModel.GetInstance().SetDifficultyLevel(this.difficulty);
						}
						else
						{
							if (this.difficulty == 3)
							{
								this.difficulty = 1;
								this.selectedIndex = this.difficulty;
								GameModel.GetInstance().SetDifficultyLevel(this.difficulty);
							}
							else
							{
								if (this.difficulty < this.maxDifficulty)
								{
									this.difficulty++;
									this.selectedIndex = this.difficulty;
									GameModel.GetInstance().SetDifficultyLevel(this.difficulty);
								}
								else
								{
									this.difficulty = 4;
									this.selectedIndex = this.difficulty;
									GameModel.GetInstance().SetDifficultyLevel(this.difficulty);
								}
							}
						}
					}
					break;
				}
				case KeyCode.DownArrow:
				{
					if (this.selectedIndex == 0)
					{
						this.selectedIndex = this.difficulty;
					}
					else
					{
						if (this.selectedIndex <= 3)
						{
							if (this.maxDifficulty > 3)
							{
								this.difficulty = Mathf.Min(this.selectedIndex + 3, this.maxDifficulty);
								this.selectedIndex = this.difficulty;
								GameModel.GetInstance().SetDifficultyLevel(this.difficulty);
							}
						}
						else
						{
							this.difficulty -= 3;
							this.selectedIndex = this.difficulty;
							GameModel.GetInstance().SetDifficultyLevel(this.difficulty);
						}
					}
					break;
				}
				// Left mirrors Right: 4 wraps to maxDifficulty (max 5 gives 5), and 1 wraps to
				// min(3, max), so with max 2 it gives 2.
				case KeyCode.LeftArrow:
				{
					if (this.selectedIndex == 0)
					{
						this.selectedIndex = this.difficulty;
					}
					else
					{
						if (this.difficulty > 4)
						{
							this.difficulty--;
							this.selectedIndex = this.difficulty;
							GameModel.GetInstance().SetDifficultyLevel(this.difficulty);
						}
						else
						{
							if (this.difficulty == 4)
							{
								this.difficulty = this.maxDifficulty;
								this.selectedIndex = this.difficulty;
								GameModel.GetInstance().SetDifficultyLevel(this.difficulty);
							}
							else
							{
								if (this.difficulty > 1)
								{
									this.difficulty--;
									this.selectedIndex = this.difficulty;
									GameModel.GetInstance().SetDifficultyLevel(this.difficulty);
								}
								else
								{
									this.difficulty = Mathf.Min(3, this.maxDifficulty);
									this.selectedIndex = this.difficulty;
									GameModel.GetInstance().SetDifficultyLevel(this.difficulty);
								}
							}
						}
					}
					break;
				}
			}
		}
	}
	
	public virtual void  OnGUI()
	{
		MainMenuDifficulty me = this;
		// GUI.depth takes the static's value from before this call. The static then stays at 10
		// for later frames, and the guiDepth of the three StoryGUI guide classes is set to 0.
		GUI.depth = MainMenuDifficulty.guiDepth;
		MainMenuDifficulty.guiDepth = 10;
		StoryGUIlvlControlGuide.guiDepth = 0;
		StoryGUIlvlUpgradeGuide.guiDepth = 0;
		StoryGUIlvlScrapGuide.guiDepth = 0;
		sWidth = UnityEngine.Screen.width;
		sHeight = UnityEngine.Screen.height;
		this.scale.x = sWidth / Scaling.originalWidth;
		this.scale.y = sHeight / Scaling.originalHeight;
		this.scale.z = 1;
		Matrix4x4 saveMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, this.scale);
		if (MainMenuDifficulty.showGUI)
		{
			// Reread on every frame so a level set by a click or an arrow below is drawn on the
			// next frame.
			this.difficulty = GameModel.GetInstance().GetDifficultyLevel();
			this.maxDifficulty = GameModel.GetInstance().GetDifficultyLevelReached();
			// On the first shown frame the cursor starts on the current level, and the title moves
			// down 50 when ads are visible.
			if (!hasFocus)
			{
				this.myInput.SetFocus(this);
				this.hasFocus = true;
				this.selectedIndex = this.difficulty;
				this.addOffset = !AdsManager.IsAdsVisible() ? 0 : 50;
			}
			GUI.skin = this.menuSkin;
			GUI.Box(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight), new GUIContent(this.launcherUpgrade1));
			GUI.Label(new Rect(800, 21 + this.addOffset, 200, 200), Localizer.Get("difficulty"));
			if (tInput.hasController)
			{
				me.handleArrowKeys();
			}
			GUI.Box(boxRect, new GUIContent(this.buttonBox));
			this.pressed = false;
			for (int i = 1; i <= 6; i++)
			{
				// texIndex picks one of the level's three textures; for level 2 as the current
				// level it is 3 + 2 = 5.
				this.texIndex = (i - 1) * 3;
				// normal texture
				if (this.difficulty == i)
				{
					// press down texture
					texIndex += 2;
					// The current level is drawn at full size with no offset.
					brect = new Rect(this.baseX + this.xPos[i], this.baseY + this.yPos[i], 168, 168);
				}
				else
				{
					if (i > this.maxDifficulty)
					{
						// disable texture
						texIndex++;
					}
					brect = new Rect(this.baseX + this.xPos[i] + this.dOffsetX, this.baseY + this.yPos[i] + this.dOffsetY, 128, 128);
				}
				// Clicks on the current level or on a locked level are ignored. A valid click
				// saves the level and counts as a confirm.
				if (GUI.Button(brect, this.Difficulty[texIndex]) && i != this.difficulty && i <= this.maxDifficulty)
				{
					MenuBeep.PlayMenuBeep();
					GameModel.GetInstance().SetDifficultyLevel(i);
					this.pressed = true;
					UnityEngine.Debug.Log(RuntimeServices.op_Addition("Difficulty BUTTON selected=", i));
				}
				// Only the current level gets a name label, shown yellow when a controller is
				// present and the cursor is on it.
				if (this.difficulty == i)
				{
					MainMenuDifficulty me2 = this;
					me2.centeredLabel(brect, i, tInput.hasController && this.selectedIndex == i);
				}
			}
			// A1 with the cursor on a level confirms it; the check is skipped if a click already
			// confirmed this frame.
			if (this.selectedIndex > 0 && !this.pressed && this.myInput.GetFaceButtonA1(this))
			{
				this.pressed = true;
				UnityEngine.Debug.Log("Difficulty A1 KEY selected");
			}
			this.rectb = new Rect(18, 492, 128, 128);
			// A confirm does not close the screen: it moves the cursor to the bottom button, which
			// is drawn unselected on this frame.
			if (this.pressed)
			{
				this.selectedIndex = 0;
				OG.DONE_BUTTON(this.rectb, null, false);
			}
			else
			{
				// With the cursor on the bottom button, it is drawn as a selected done button and
				// A1 also fires it. With the cursor on a level, it is a back button that only a
				// click, B2 or escape/select fires.
				if (this.selectedIndex == 0)
				{
					MainMenuDifficulty me3 = this;
					me3.pressed = OG.DONE_BUTTON(this.rectb, null, true) || 
						this.myInput.GetFaceButtonA1(this) || 
						this.myInput.GetFaceButtonB2(this) || 
						this.myInput.GetEscapeOrSelectButton(this);
				}
				else
				{
					MainMenuDifficulty me4 = this;
					me4.pressed = OG.BACK_BUTTON(this.rectb, null, false) || 
						this.myInput.GetFaceButtonB2(this) || 
						this.myInput.GetEscapeOrSelectButton(this);
				}
				// Closing hands control back to the main menu buttons and resumes time if it was
				// paused.
				if (this.pressed)
				{
					MenuBeep.PlayMenuBeep();
					MainMenuRotatingMech.ShowMainButtons = true;
					MainMenuDifficulty.showGUI = false;
					TGEventProxy.ShowNGUI(this);
					if (UnityEngine.Time.timeScale == 0)
					{
						UnityEngine.Time.timeScale = 1;
					}
				}
			}
			OG.CENTERED_LABEL(Localizer.Get("button.back"));
		}
		if (!MainMenuDifficulty.showGUI && this.hasFocus)
		{
			this.myInput.UnsetFocus(this);
			this.hasFocus = false;
		}
		GUI.matrix = saveMat;
	}
	
	/// <summary>
	/// Places the level name under its button, as wide as the button plus a quarter of its width on
	/// each side and ypad below it, keeping lrect's 84 height. For a 168-wide button at x 100, the
	/// label spans 58 to 310, which is 252 wide.
	/// </summary>
	private void  centeredLabel(Rect master, int textIndex, bool selected)
	{
		this.lrect.x = master.x - master.width / 4;
		this.lrect.xMax = master.xMax + master.width / 4;
		this.lrect.y = master.y + master.height + this.ypad;
		this.lrect.yMax = master.yMax + this.lrect.height + this.ypad;
		GUI.Label(this.lrect, this.menuText[textIndex], !selected ? this.centeredWhiteLabel : this.centeredYellowLabel);
	}
	
	public virtual void  Main()
	{
	}
	
}
