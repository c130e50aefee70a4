/*
 * Holds the textures for the gun and upgrade buttons and for the controller button guides, and
 * picks the variant that matches the current language. The constructor sizes a table with one row
 * per item index, from idxDefault to idxMaxInd, and six columns. Awake fills the table from
 * inspector fields and picks one of two sets of direction guide textures based on the gamepad
 * type. It also publishes shared styles and textures to static fields and to OG, then calls
 * Localize. GetTextureOn and GetTextureOff read the table and fall back to the default columns
 * when a localized texture is missing; other code finds the instance through GetGunGuiButtons.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class GunGuiButtons : MonoBehaviour
{
	/// <summary>
	/// Row indices into the texture table. idxMaxInd is the highest row, so the table has idxMaxInd
	/// + 1 = 12 rows, and any index passed to GetTextureOn or GetTextureOff must be in 0..11.
	/// </summary>
	[NonSerialized]
	public static int idxDefault;

	[NonSerialized]
	public static int idxMini = 1;

	[NonSerialized]
	public static int idxCanon = 2;

	[NonSerialized]
	public static int idxMPx3 = 3;

	[NonSerialized]
	public static int idxPlasma = 4;

	[NonSerialized]
	public static int idxCoreD = 5;

	[NonSerialized]
	public static int idxLaser = 6;

	[NonSerialized]
	public static int idxRadar = 7;

	[NonSerialized]
	public static int idxArmour = 8;

	[NonSerialized]
	public static int idxScrapeX = 9;

	[NonSerialized]
	public static int idxStorage = 10;

	[NonSerialized]
	public static int idxFrame = 11;

	[NonSerialized]
	public static int idxMaxInd = 11;

	/// <summary>
	/// Slots in the buttons array. Slot 0 stays null, so a guide index of 0 means no guide in
	/// OverlayButtonGuide.
	/// </summary>
	[NonSerialized]
	public static int idxButtonDown = 1;

	[NonSerialized]
	public static int idxButtonRight = 2;

	[NonSerialized]
	public static int idxButtonLeft = 3;

	[NonSerialized]
	public static int idxButtonUp = 4;

	/// <summary>
	/// Static copies of the inspector styles, set in Awake so that static code can use them; they
	/// stay null until an instance has woken.
	/// </summary>
	[NonSerialized]
	public static GUIStyle centeredLabelStyleStatic;

	[NonSerialized]
	public static GUIStyle wrappedLabelStyleStatic;

	public GUIStyle centeredLabelStyle;

	public GUIStyle wrappedLabelStyle;

	/// <summary>
	/// Awake replaces both of these with BtnWeaponScreen and BtnWeaponScreenHighlight, so values
	/// set in the inspector here are not kept.
	/// </summary>
	public Texture OkButtonTexture;

	public Texture OkButtonHighlight;

	/// <summary>
	/// Each item has six textures: on and off for the default language, the China pair and the
	/// Taiwan pair. Awake places them in columns 0 to 5 in that order.
	/// </summary>
	public Texture DefaultgunbtnTexture;

	public Texture DefaultgunbtnTextureChina;

	public Texture DefaultgunbtnTextureTaiwan;

	public Texture DefaultgunbtnTextureOff;

	public Texture DefaultgunbtnTextureOffChina;

	public Texture DefaultgunbtnTextureOffTaiwan;

	public Texture MinigunbtnTexture;

	public Texture MinigunbtnTextureChina;

	public Texture MinigunbtnTextureTaiwan;

	public Texture MinigunbtnTextureOff;

	public Texture MinigunbtnTextureOffChina;

	public Texture MinigunbtnTextureOffTaiwan;

	public Texture CanongunbtnTexture;

	public Texture CanongunbtnTextureChina;

	public Texture CanongunbtnTextureTaiwan;

	public Texture CanongunbtnTextureOff;

	public Texture CanongunbtnTextureOffChina;

	public Texture CanongunbtnTextureOffTaiwan;

	public Texture PlasmagunbtnTexture;

	public Texture PlasmagunbtnTextureChina;

	public Texture PlasmagunbtnTextureTaiwan;

	public Texture PlasmagunbtnTextureOff;

	public Texture PlasmagunbtnTextureOffChina;

	public Texture PlasmagunbtnTextureOffTaiwan;

	public Texture CoreDgunbtnTexture;

	public Texture CoreDgunbtnTextureChina;

	public Texture CoreDgunbtnTextureTaiwan;

	public Texture CoreDgunbtnTextureOff;

	public Texture CoreDgunbtnTextureOffChina;

	public Texture CoreDgunbtnTextureOffTaiwan;

	public Texture MPx3btnTexture;

	public Texture MPx3btnTextureChina;

	public Texture MPx3btnTextureTaiwan;

	public Texture MPx3btnTextureOff;

	public Texture MPx3btnTextureOffChina;

	public Texture MPx3btnTextureOffTaiwan;

	public Texture LaserbtnTextureOn;

	public Texture LaserbtnTextureOnChina;

	public Texture LaserbtnTextureOnTaiwan;

	public Texture LaserbtnTextureOff;

	public Texture LaserbtnTextureOffChina;

	public Texture LaserbtnTextureOffTaiwan;

	public Texture RadarbtnTextureOn;

	public Texture RadarbtnTextureOnChina;

	public Texture RadarbtnTextureOnTaiwan;

	public Texture RadarbtnTextureOff;

	public Texture RadarbtnTextureOffChina;

	public Texture RadarbtnTextureOffTaiwan;

	public Texture Armour01btnTextureOn;

	public Texture Armour01btnTextureOnChina;

	public Texture Armour01btnTextureOnTaiwan;

	public Texture Armour01btnTextureOff;

	public Texture Armour01btnTextureOffChina;

	public Texture Armour01btnTextureOffTaiwan;

	/// <summary>
	/// These six textures fill the idxScrapeX row.
	/// </summary>
	public Texture ScapexOn;

	public Texture ScapexOnChina;

	public Texture ScapexOnTaiwan;

	public Texture ScrapeXOff;

	public Texture ScrapeXOffChina;

	public Texture ScrapeXOffTaiwan;

	public Texture FrameOn;

	public Texture FrameOnChina;

	public Texture FrameOnTaiwan;

	public Texture FrameOff;

	public Texture FrameOffChina;

	public Texture FrameOffTaiwan;

	public Texture StorageOn;

	public Texture StorageOnChina;

	public Texture StorageOnTaiwan;

	public Texture StorageOff;

	public Texture StorageOffChina;

	public Texture StorageOffTaiwan;

	public Texture UpButton;

	public Texture DownButton;

	public Texture LeftButton;

	public Texture RightButton;

	public Texture UpButton2;

	public Texture DownButton2;

	public Texture LeftButton2;

	public Texture RightButton2;

	public Texture HighlightedGunCirle;

	public Texture ButtonSelectedTexture;

	public Texture BtnWeaponScreen;

	public Texture BtnWeaponScreenHighlight;

	public Texture2D LevelEndPromoBackground;

	/// <summary>
	/// The last language seen by OnLocalize. It starts null, so the first OnLocalize calls Localize
	/// unless currentLanguage is also null.
	/// </summary>
	private string mLanguage;

	private bool isChinese;

	/// <summary>
	/// Added to columns 2 and 3 when reading the table; Localize sets it to 0, which selects the
	/// China pair.
	/// </summary>
	private int chineseOffset;

	/// <summary>
	/// Rows are item indices. Columns are 0 on, 1 off, 2 China on, 3 China off, 4 Taiwan on and 5
	/// Taiwan off.
	/// </summary>
	private Texture[,] textures;

	/// <summary>
	/// Indexed directly by the idxButton values 1..4, so it needs five slots.
	/// </summary>
	private Texture[] buttons;

	public GunGuiButtons()
	{
		// Array.CreateInstance with lengths {12, 6} builds the same rectangular array as new
		// Texture[12, 6]; it is allocated here so that Awake can fill it.
		this.textures = (Texture[,])Array.CreateInstance(typeof(Texture), new int[2]
		{
			(int)idxMaxInd + 1,
			6
		});
		this.buttons = new Texture[5];
	}

	/// <summary>
	/// Must run before any getter is used, because until then every table entry is null.
	/// </summary>
	public virtual void Awake()
	{
		OkButtonTexture = BtnWeaponScreen;
		OkButtonHighlight = BtnWeaponScreenHighlight;
		Texture[,] array = this.textures;
		array[idxDefault, 0] = DefaultgunbtnTexture;
		array[idxDefault, 1] = DefaultgunbtnTextureOff;
		array[idxDefault, 2] = DefaultgunbtnTextureChina;
		array[idxDefault, 3] = DefaultgunbtnTextureOffChina;
		array[idxDefault, 4] = DefaultgunbtnTextureTaiwan;
		array[idxDefault, 5] = DefaultgunbtnTextureOffTaiwan;
		Texture[,] array2 = this.textures;
		array2[idxMini, 0] = MinigunbtnTexture;
		array2[idxMini, 1] = MinigunbtnTextureOff;
		array2[idxMini, 2] = MinigunbtnTextureChina;
		array2[idxMini, 3] = MinigunbtnTextureOffChina;
		array2[idxMini, 4] = MinigunbtnTextureTaiwan;
		array2[idxMini, 5] = MinigunbtnTextureOffTaiwan;
		Texture[,] array3 = this.textures;
		array3[idxCanon, 0] = CanongunbtnTexture;
		array3[idxCanon, 1] = CanongunbtnTextureOff;
		array3[idxCanon, 2] = CanongunbtnTextureChina;
		array3[idxCanon, 3] = CanongunbtnTextureOffChina;
		array3[idxCanon, 4] = CanongunbtnTextureTaiwan;
		array3[idxCanon, 5] = CanongunbtnTextureOffTaiwan;
		Texture[,] array4 = this.textures;
		array4[idxPlasma, 0] = PlasmagunbtnTexture;
		array4[idxPlasma, 1] = PlasmagunbtnTextureOff;
		array4[idxPlasma, 2] = PlasmagunbtnTextureChina;
		array4[idxPlasma, 3] = PlasmagunbtnTextureOffChina;
		array4[idxPlasma, 4] = PlasmagunbtnTextureTaiwan;
		array4[idxPlasma, 5] = PlasmagunbtnTextureOffTaiwan;
		Texture[,] array5 = this.textures;
		array5[idxCoreD, 0] = CoreDgunbtnTexture;
		array5[idxCoreD, 1] = CoreDgunbtnTextureOff;
		array5[idxCoreD, 2] = CoreDgunbtnTextureChina;
		array5[idxCoreD, 3] = CoreDgunbtnTextureOffChina;
		array5[idxCoreD, 4] = CoreDgunbtnTextureTaiwan;
		array5[idxCoreD, 5] = CoreDgunbtnTextureOffTaiwan;
		Texture[,] array6 = this.textures;
		array6[idxMPx3, 0] = MPx3btnTexture;
		array6[idxMPx3, 1] = MPx3btnTextureOff;
		array6[idxMPx3, 2] = MPx3btnTextureChina;
		array6[idxMPx3, 3] = MPx3btnTextureOffChina;
		array6[idxMPx3, 4] = MPx3btnTextureTaiwan;
		array6[idxMPx3, 5] = MPx3btnTextureOffTaiwan;
		Texture[,] array7 = this.textures;
		array7[idxLaser, 0] = LaserbtnTextureOn;
		array7[idxLaser, 1] = LaserbtnTextureOff;
		array7[idxLaser, 2] = LaserbtnTextureOnChina;
		array7[idxLaser, 3] = LaserbtnTextureOffChina;
		array7[idxLaser, 4] = LaserbtnTextureOnTaiwan;
		array7[idxLaser, 5] = LaserbtnTextureOffTaiwan;
		Texture[,] array8 = this.textures;
		array8[idxRadar, 0] = RadarbtnTextureOn;
		array8[idxRadar, 1] = RadarbtnTextureOff;
		array8[idxRadar, 2] = RadarbtnTextureOnChina;
		array8[idxRadar, 3] = RadarbtnTextureOffChina;
		array8[idxRadar, 4] = RadarbtnTextureOnTaiwan;
		array8[idxRadar, 5] = RadarbtnTextureOffTaiwan;
		Texture[,] array9 = this.textures;
		array9[idxArmour, 0] = Armour01btnTextureOn;
		array9[idxArmour, 1] = Armour01btnTextureOff;
		array9[idxArmour, 2] = Armour01btnTextureOnChina;
		array9[idxArmour, 3] = Armour01btnTextureOffChina;
		array9[idxArmour, 4] = Armour01btnTextureOnTaiwan;
		array9[idxArmour, 5] = Armour01btnTextureOffTaiwan;
		Texture[,] array10 = this.textures;
		array10[idxScrapeX, 0] = ScapexOn;
		array10[idxScrapeX, 1] = ScrapeXOff;
		array10[idxScrapeX, 2] = ScapexOnChina;
		array10[idxScrapeX, 3] = ScrapeXOffChina;
		array10[idxScrapeX, 4] = ScapexOnTaiwan;
		array10[idxScrapeX, 5] = ScrapeXOffTaiwan;
		Texture[,] array11 = this.textures;
		array11[idxFrame, 0] = FrameOn;
		array11[idxFrame, 1] = FrameOff;
		array11[idxFrame, 2] = FrameOnChina;
		array11[idxFrame, 3] = FrameOffChina;
		array11[idxFrame, 4] = FrameOnTaiwan;
		array11[idxFrame, 5] = FrameOffTaiwan;
		Texture[,] array12 = this.textures;
		array12[idxStorage, 0] = StorageOn;
		array12[idxStorage, 1] = StorageOff;
		array12[idxStorage, 2] = StorageOnChina;
		array12[idxStorage, 3] = StorageOffChina;
		array12[idxStorage, 4] = StorageOnTaiwan;
		array12[idxStorage, 5] = StorageOffTaiwan;
		this.buttons[0] = null;
		// The direction guide texture set is chosen once, from the gamepad type reported by
		// tInput.
		if (tInput.Instance.SamsungGamepad)
		{
			this.buttons[idxButtonUp] = UpButton;
			this.buttons[idxButtonDown] = DownButton;
			this.buttons[idxButtonLeft] = LeftButton;
			this.buttons[idxButtonRight] = RightButton;
		}
		else
		{
			this.buttons[idxButtonUp] = UpButton2;
			this.buttons[idxButtonDown] = DownButton2;
			this.buttons[idxButtonLeft] = LeftButton2;
			this.buttons[idxButtonRight] = RightButton2;
		}
		// Publishes the shared styles and textures; the static and OG fields hold whatever the
		// instance that woke last assigned.
		GunGuiButtons.centeredLabelStyleStatic = centeredLabelStyle;
		GunGuiButtons.wrappedLabelStyleStatic = wrappedLabelStyle;
		this.Localize();
		this.initStore();
		OG.OkButtonTexture = OkButtonTexture;
		OG.OkButtonHighlight = OkButtonHighlight;
		OG.DownButtonGuide = this.buttons[idxButtonDown];
		OG.RightButtonGuide = this.buttons[idxButtonRight];
		// The centered label style is created only once and kept if already set. GUIStyle's copy
		// constructor is used so that changing alignment to LowerCenter does not change
		// centeredLabelStyle.
		if (RuntimeServices.EqualityOperator(OG.centeredButtonLabel, null))
		{
			OG.centeredButtonLabel = new GUIStyle(this.centeredLabelStyle);
			OG.centeredButtonLabel.alignment = TextAnchor.LowerCenter;
		}
	}

	/// <summary>
	/// Looks up objects tagged Camera and falls back to MainCamera when none are found.
	/// </summary>
	private void initStore()
	{
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Camera");
		if (((Array)gameObjects).Length == 0)
			gameObjects = GameObject.FindGameObjectsWithTag("MainCamera");
	}

	public virtual void Localize()
	{
		// Only the exact language string "Chinese.zh-CN" turns on the localized columns; any other
		// language uses columns 0 and 1.
		isChinese = (Localizer.currentLanguage == "Chinese.zh-CN");
		chineseOffset = 0;
	}

	/// <summary>
	/// Example: for idxLaser with Chinese active and LaserbtnTextureOnChina set, it returns
	/// textures[6, 2]; if that entry is null, it falls back to textures[6, 0]. An index outside
	/// 0..11 throws IndexOutOfRangeException.
	/// </summary>
	public virtual Texture GetTextureOn(int index)
	{
		Texture result = null;
		if (isChinese && this.textures[index, 2 + chineseOffset] != null)
			result = this.textures[index, 2 + chineseOffset];
		else
			result = this.textures[index, 0];
		return result;
	}

	/// <summary>
	/// Follows the same rule as GetTextureOn, applied to the off columns: column 3 + chineseOffset
	/// when Chinese is active and the texture is present, otherwise column 1.
	/// </summary>
	public virtual Texture GetTextureOff(int index)
	{
		Texture result = null;
		if (isChinese && this.textures[index, 3 + chineseOffset] != null)
			result = this.textures[index, 3 + chineseOffset];
		else
			result = this.textures[index, 1];
		return result;
	}

	/// <summary>
	/// Index 0 returns null; the valid range is 0..4.
	/// </summary>
	public virtual Texture GetButtonTexture(int index)
	{
		return this.buttons[index];
	}

	public virtual Texture GetHighlightedGunTexture()
	{
		return HighlightedGunCirle;
	}

	public virtual Texture GetSelectedButtonTexture()
	{
		return ButtonSelectedTexture;
	}

	public virtual Texture GetBtnWeaponScreenButton()
	{
		return BtnWeaponScreen;
	}

	public virtual Texture GetBtnWeaponScreenButtonHighlight()
	{
		return BtnWeaponScreenHighlight;
	}

	/// <summary>
	/// Calls Localize only when the language has changed since the last call.
	/// </summary>
	public virtual void OnLocalize()
	{
		if (Localizer.currentLanguage != mLanguage)
		{
			mLanguage = Localizer.currentLanguage;
			Localize();
		}
	}
	
	/// <summary>
	/// A guideIndex of 0 or below draws nothing; otherwise the texture in that slot is passed with
	/// the rectangle to OG.OverlayButtonGuide. An index above 4 throws.
	/// </summary>
	public virtual void OverlayButtonGuide(Rect rect1, int guideIndex)
	{
		if (guideIndex > 0)
			OG.OverlayButtonGuide(rect1, this.buttons[guideIndex]);
	}

	/// <summary>
	/// Uses the same index check and call as OverlayButtonGuide.
	/// </summary>
	public virtual void OverlayButtonGuide2(Rect rect1, int guideIndex)
	{
		if (guideIndex > 0)
			OG.OverlayButtonGuide(rect1, this.buttons[guideIndex]);
	}
	
	/// <summary>
	/// Looks up the object by the exact name GunGuiButtons. GameObject.Find returns null when no
	/// active object has that name, which makes the GetComponent call throw NullReferenceException.
	/// </summary>
	public static GunGuiButtons GetGunGuiButtons()
	{
		GameObject go = GameObject.Find("GunGuiButtons");
		return (GunGuiButtons)go.GetComponent(typeof(GunGuiButtons));
	}
}
