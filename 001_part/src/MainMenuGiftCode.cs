/*
 * Shows a full-screen gift-code dialog and moves it through the State machine one OnGUI frame at a
 * time. On first use it runs a two-request key exchange with the REST server: it fetches a
 * certificate, then sends an RSA-encrypted AES key and checks the encrypted reply. After that the
 * player types a code, which is checked, redeemed and its returned keycodes handed to
 * RedeemGiftCode. Each network step sets executing and freezes Time.timeScale. A callback clears
 * executing, and the next OnGUI frame reads the response and advances the state.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Melrotor;
using EVDEFEN;

[Serializable]
public class MainMenuGiftCode : MonoBehaviour
{
	private static float sWidth = Scaling.originalWidth; // replaced by current screen resolution later
	private static float sHeight = Scaling.originalHeight; // replaced by current screen resolution later

	[NonSerialized]
	public static bool showGUI = false;

	[NonSerialized]
	private static Vector3 scale = new Vector3();

	public Texture2D[] eggTimer;
	public float eggTimerWait = 2;
	public float eggTimerDelay = 0.5f;

	public Texture2D buttonBox;
	public Texture launcherUpgrade1;
	public GUISkin menuSkin;

	/// <summary>
	/// Order matters: OnGUI compares the integer values of these members to decide which states
	/// allow editing the code, so inserting or reordering a member changes that.
	/// </summary>
	public enum State { Initialize, Initializing1, Initializing2, ServerUnavailable, Ready, CodeFilled, CheckingCode, CodeOk, CodeNotOk, RedeemingCode, UpdatingGameModel }
	public State state = State.Initialize;

	public string codeText = string.Empty;
	/// <summary>
	/// Four capital letters from a consonant-only set, a hyphen, then six digits from 2 to 9. OnGUI
	/// upper-cases typed text, so lowercase input still matches.
	/// </summary>
	public string codePattern = "^[BCDFGHJKLMNPQRSTVWXZ]{4}-[2-9]{6}$";
	/// <summary>
	/// Serves as the format hint shown to the player, and its length (11 characters) is the first
	/// test in isValidCodeSyntax.
	/// </summary>
	public string codeExample = "BCDF-234567";

	private Texture2D dialogBox;
	private Regex codeRegex;

	private string stateText = string.Empty;
	private string infoText = string.Empty;
	private tInput myInput;
	private bool hasFocus;

	/// <summary>
	/// 0 selects the back button and 2 the redeem button; updateGameModel sets -1 so neither is
	/// highlighted while the game model is updated.
	/// </summary>
	private int selectedIndex;
	private bool pressedA1;
	private bool pressedB2;
	/// <summary>
	/// Set every frame from whether the state is CodeFilled; handleArrowKeys reads it to decide
	/// whether the selection may move onto the redeem button.
	/// </summary>
	private bool redeemEnabled;

	private Rect titleLabelRect = new Rect(46, 20, 620, 50);
	private Rect dlgBoxRect = new Rect(0, -25, 960, 640);
	private Rect codeLabelRect = new Rect(210, 55, 580, 50);
	private Rect codeTextRect = new Rect(250, 90, 400, 50);
	private Rect stateLabelRect1 = new Rect(210, 165, 580, 50);
	private Rect stateLabelRect2 = new Rect(210, 225, 560, 90);
	private Rect infoLabelRect = new Rect(210, 295, 560, 200);
	private Rect timerDialogRect = new Rect(190, 330, 580, 90);
	private Rect timerImageRect = new Rect(200, 340, 64, 64);
	private Rect timerLabelRect = new Rect(270, 355, 400, 50);
	private Rect backButtonRect = new Rect(196, 440, 0, 0);
	private Rect redeemButtonRect = new Rect(596, 440, 0, 0);

	private GUIStyle myLabelStyle;

	private RestClient client; // external REST communication via network to web server

	private const string contentType = "application/x-www-form-urlencoded";

	/// <summary>
	/// When true, the Initialize state runs the certificate and AES key exchange before reaching
	/// Ready.
	/// </summary>
	private bool useEncryption = true;
	/// <summary>
	/// Together with hasEncryption, this survives closing the dialog, so after one successful
	/// exchange later openings go straight from Initialize to Ready for the life of this component.
	/// </summary>
	private bool hasCertificate;
	private bool hasEncryption;

	/// <summary>
	/// True while a request or the redeem step is pending; callbacks and FinalizeEncryption clear
	/// it, and OnGUI waits on it before reading results.
	/// </summary>
	private bool executing;
	/// <summary>
	/// Zero means the hourglass is off; otherwise it holds the realtime moment of its next change.
	/// </summary>
	private float eggTimerShowTime;
	private int eggTimerIndex;
	private bool eggTimerVisible;

	private GameSettingsLocal localSettings;

	/// <summary>
	/// Parallel arrays filled by parseGiftCode, where the same index pairs a keycode with its
	/// message.
	/// </summary>
	private string[] gift_keycodes;
	private string[] gift_messages;

	public virtual void Awake()
	{
		EVDEFEN.Crypto.Debug.Log("MainMenuGiftCode Awake");

		myInput = tInput.Instance;
		client = new RestClient();
	}

	public virtual void OnDestroy()
	{
		// Releases input focus if the component is destroyed while shown, because OnGUI only
		// releases it on a frame where showGUI is false.
		if(hasFocus)
		{
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
		client = null;
	}

	private void handleArrowKeys()
	{
		KeyCode directionKey = myInput.OnGUIDirectionKey(this);
		
		if(directionKey != KeyCode.None)
		{
			int index = selectedIndex;
			switch(directionKey)
			{
				case KeyCode.DownArrow:
				case KeyCode.LeftArrow:
					// Trace: with redeemEnabled true, any direction from 0 goes to 2 and from 2
					// goes back to 0. With redeemEnabled false the selection stays on 0.
					if(selectedIndex == 0)
						selectedIndex = !redeemEnabled ? 0 : 2;
					else if(selectedIndex == 1)
						selectedIndex = 0;
					else if(selectedIndex == 2)
						selectedIndex = 0;
					break;

				case KeyCode.UpArrow:
				case KeyCode.RightArrow:
					if(selectedIndex == 0)
						selectedIndex = !redeemEnabled ? 0 : 2;
					else if(selectedIndex == 1)
						selectedIndex = !redeemEnabled ? 0 : 2;
					else if(selectedIndex == 2)
						selectedIndex = 0;
					break;
			}
			// Beeps only when the selection really changed, so pressing toward a disabled redeem
			// button is silent.
			if(index != selectedIndex)
				MenuBeep.PlayMenuBeep();
		}
	}

	private bool GUI_Button(Rect rect1, int index)
	{
		// A press on the drawn button also selects it; otherwise face button A1 counts as a press
		// only for the currently selected index.
		bool pressed = OG.DONE_BUTTON(rect1, null, index == selectedIndex);
		if(pressed)
			selectedIndex = index;
		else if(index == selectedIndex && myInput.GetFaceButtonA1(this))
			pressed = true;

		return pressed;
	}

	public virtual void OnGUI()
	{
		MainMenuGiftCode obj = this;

		// Recomputed every frame so the layout, authored at the original resolution, follows
		// resizes. For example, a screen twice the original width gives scale.x = 2 and stretches
		// every Rect by that factor.
		sWidth = Screen.width;
		sHeight = Screen.height;
		
		scale.x = sWidth / Scaling.originalWidth;
		scale.y = sHeight / Scaling.originalHeight;
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix; // save current matrix
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
		if (showGUI)
		{
			// On the first frame after showGUI turns on, takes input focus, builds the wrapped
			// label style and reloads any code saved by an earlier check, so an unredeemed code
			// survives closing the dialog.
			if(!hasFocus)
			{
				myInput.SetFocus(this);
				hasFocus = true;
				myLabelStyle = new GUIStyle(OG.centeredButtonLabel);
				myLabelStyle.alignment = TextAnchor.UpperLeft;
				myLabelStyle.wordWrap = true;
				// The regex and the translucent backing texture for the hourglass are created once
				// per component, with the texture sized to timerDialogRect.
				if(RuntimeServices.EqualityOperator(codeRegex, null))
				{
					codeRegex = new Regex(codePattern);
					Color dialogBoxColor = new Color(1f, 1f, 1f, 0.3f);
					dialogBox = OG.makeTexture((int)timerDialogRect.width, (int)timerDialogRect.height, dialogBoxColor);
				}
				codeText = new GameSettingsLocal().GetcurrentGiftCode();
				eggTimerShowTime = 0;
				eggTimerVisible = false;
				eggTimerIndex = 0;
			}
			
			GUI.skin = menuSkin;
			
			GUI.Box(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight), new GUIContent(launcherUpgrade1));

			// Title
			GUI.Label(titleLabelRect, Localizer.Get("title.gift.code"));
			
			// Enter Gift Code
			GUI.Box(dlgBoxRect, new GUIContent(buttonBox));

			switch(state)
			{
				case State.Initialize:
				{
					GUI.Label(stateLabelRect1, Localizer.Get("label.communicating"));
					GUI.Label(stateLabelRect2, Localizer.Get("label.please.wait"), myLabelStyle);
					// InitEncryption switches the state to Initializing1, so this branch starts
					// the exchange once per attempt; the return ends this frame early.
					if(useEncryption)
					{
						// check if encryption for local user was initialized for this game run
						if(!hasCertificate || !hasEncryption)
						{
							obj.InitEncryption();
							return;
						}
					}
					state = State.Ready;
					break;
				}
				case State.Initializing1:
				{
					GUI.Label(stateLabelRect1, Localizer.Get("label.communicating"));
					GUI.Label(stateLabelRect2, Localizer.Get("label.please.wait"), myLabelStyle);
					// hasCertificate is set by CryptoRequestCallback1. SendAesKey moves the state
					// on to Initializing2, so it runs only once.
					if(hasCertificate)
						obj.SendAesKey();
					break;
				}
				case State.Initializing2:
				{
					GUI.Label(stateLabelRect1, Localizer.Get("label.communicating"));
					GUI.Label(stateLabelRect2, Localizer.Get("label.please.wait"), myLabelStyle);
					// hasEncryption is set only by a successful FinalizeEncryption; the pause
					// begun by InitEncryption is lifted here.
					if(hasEncryption)
					{
						obj.restoreTime();
						state = State.Ready;
					}
					break;
				}
				case State.ServerUnavailable:
				{
					GUI.Label(stateLabelRect1, Localizer.Get("redeem.code.l1.fail"));
					GUI.Label(stateLabelRect2, Localizer.Get("redeem.code.l0.fail"), myLabelStyle);
					// A failed request leaves Time.timeScale at 0, and this lifts it once the
					// failure is shown.
					if(Time.timeScale == 0)
						obj.restoreTime();
					break;
				}
				case State.Ready:
				{
					// The state switches between Ready and CodeFilled as the text becomes valid or
					// invalid, moving the selection to redeem (2) or back (0).
					if(obj.isValidCodeSyntax())
					{
						state = State.CodeFilled;
						selectedIndex = 2;
					}
					else
					{
						GUI.Label(stateLabelRect1, Localizer.Get("redeem.code.l1.new"));
						GUI.Label(stateLabelRect2, Localizer.Get("redeem.code.l2.new", codeExample));
					}
					break;
				}
				case State.CodeFilled:
				{
					if(!obj.isValidCodeSyntax())
					{
						state = State.Ready;
						selectedIndex = 0;
					}
					else
					{
						GUI.Label(stateLabelRect1, Localizer.Get("redeem.code.l1.new"));
						GUI.Label(stateLabelRect2, Localizer.Get("redeem.code.l2.new", codeExample));
					}
					break;
				}
				case State.CheckingCode:
				{
					if(executing)
					{
						GUI.Label(stateLabelRect1, Localizer.Get("redeem.code.l1.check"));
						GUI.Label(stateLabelRect2, Localizer.Get("label.please.wait"), myLabelStyle);
					}
					else
					{
						// Reached on the first frame after RequestCallback cleared executing.
						if(A.Log)
							Debug.Log("REST RequestCallback: " + client.getStatusText());
						string jsonResponse = client.getResponse();
						if((jsonResponse.Length > 0) && A.Log)
							Debug.Log("Response: " + jsonResponse);
						// On success the code is saved locally before redeeming, so it can be
						// reloaded if redemption is interrupted. It is cleared only after
						// RedeemGiftCode reports success, and the redeem request starts in this
						// same frame.
						if((int)client.getHttpStatusCode() == 200)
						{
							localSettings = new GameSettingsLocal();
							localSettings.SetcurrentGiftCode(codeText);
							localSettings.Save();
							obj.parseGiftCode(jsonResponse);
							obj.redeemButtonClick();
						}
						else
						{
							obj.restoreTime();
							state = State.CodeNotOk;
							selectedIndex = 0;
						}
						if(A.Log)
							Debug.Log("CodeChecked DONE: " + codeText);
					}
					break;
				}
				case State.RedeemingCode:
				{
					if(executing)
					{
						GUI.Label(stateLabelRect1, Localizer.Get("redeem.code.l1.redeem"));
						GUI.Label(stateLabelRect2, Localizer.Get("label.please.wait"), myLabelStyle);
					}
					else
					{
						if(A.Log)
							Debug.Log("REST RequestCallback: " + client.getStatusText());
						string jsonResponse = client.getResponse();
						if((jsonResponse.Length > 0) && A.Log)
							Debug.Log("Response: " + jsonResponse);
						if((int)client.getHttpStatusCode() == 200)
						{
							// Keycodes from the redeem response replace those parsed from the
							// check response before they are applied.
							obj.parseGiftCode(jsonResponse);
							obj.updateGameModel();
						}
						else
						{
							obj.restoreTime();
							state = State.CodeNotOk;
							selectedIndex = 0;
						}
						if(A.Log)
							Debug.Log("RedeemingCode DONE");
					}
					break;
				}
				case State.UpdatingGameModel:
				{
					if(executing)
					{
						// Here executing stays true until RedeemGiftCode.executing turns false;
						// the result is then read on the following frame.
						if(RedeemGiftCode.executing)
						{
							GUI.Label(stateLabelRect1, Localizer.Get("redeem.code.l1.redeem"));
							GUI.Label(stateLabelRect2, Localizer.Get("label.please.wait"), myLabelStyle);
						}
						else
						{
							executing = false;
						}
					}
					else
					{
						obj.restoreTime();
						if(RedeemGiftCode.success)
						{
							localSettings = new GameSettingsLocal();
							localSettings.SetcurrentGiftCode(string.Empty);
							localSettings.Save();
							state = State.CodeOk;
							selectedIndex = 0;
						}
						else
						{
							state = State.CodeNotOk;
							selectedIndex = 0;
						}
						if(A.Log)
							Debug.Log("updateGameModel DONE");
					}
					break;
				}
				case State.CodeOk:
				{
					GUI.Label(stateLabelRect1, Localizer.Get("redeem.code.l1.done"));
					GUI.Label(stateLabelRect2, Localizer.Get("redeem.code.l2.done"), myLabelStyle);
					if(gift_messages.Length > 0)
						GUI.Label(infoLabelRect, gift_messages[0], myLabelStyle);
					break;
				}
				case State.CodeNotOk:
				{
					GUI.Label(stateLabelRect1, Localizer.Get("redeem.code.l1.fail"));
					GUI.Label(stateLabelRect2, Localizer.Get("redeem.code.l2.fail"), myLabelStyle);
					break;
				}
			}
			GUI.Label(codeLabelRect, Localizer.Get("label.gift.code"));
			// The code is editable only up to CodeFilled in enum order, which includes
			// ServerUnavailable. In later states it is shown read-only so it cannot change while
			// requests use it.
			if((int)state > (int)State.CodeFilled)
				OG.DISABLED_TEXTFIELD(codeTextRect, codeText);
			else
				codeText = GUI.TextField(codeTextRect, codeText).ToUpper();

			// Greys out the redeem button while a request is pending; enabling is restored before
			// the back button is drawn, so leaving always works.
			if(executing)
				GUI.enabled = false;

			if(tInput.hasController)
				handleArrowKeys();

			// Check and Redeem buttons
			if(state == State.CodeFilled)
			{
				redeemEnabled = true;
				if(obj.GUI_Button(redeemButtonRect, 2))
				{
					MenuBeep.PlayMenuBeep();
					obj.checkButtonClick();
				}
			}
			else
			{
				redeemEnabled = false;
				OG.DISABLED_BUTTON(redeemButtonRect, null);
			}
			OG.CENTERED_LABEL(redeemButtonRect, Localizer.Get("button.redeem.code"));

			if(!GUI.enabled)
				GUI.enabled = true;

			// Back button
			if(selectedIndex == 0)
			{
				// When back is selected, A1 also leaves; B2 and escape/select leave whatever is
				// selected.
				obj.pressedB2 = OG.BACK_BUTTON(backButtonRect, null, true) || myInput.GetFaceButtonA1(this) || myInput.GetFaceButtonB2(this) || myInput.GetEscapeOrSelectButton(this);
			}
			else
			{
				obj.pressedB2 = OG.BACK_BUTTON(backButtonRect, null, false) || myInput.GetFaceButtonB2(this) || myInput.GetEscapeOrSelectButton(this);
			}
			if(pressedB2)
			{
				MenuBeep.PlayMenuBeep();
				MainMenuOptions.showGUI = true;
				showGUI = false;

				// Unfreezes time and resets the dialog for its next opening. The encryption flags
				// are kept, and the locally saved gift code will be reloaded.
				obj.restoreTime();
				
				// initialize for next call
				state = State.Initialize;
				codeText = string.Empty;
				selectedIndex = 0;
			}
			OG.CENTERED_LABEL(backButtonRect, Localizer.Get("button.back"));
			
			// movie
			if(eggTimerShowTime > 0)
			{
				if(Time.realtimeSinceStartup > eggTimerShowTime)
				{
					if(eggTimerVisible)
					{
						if(eggTimer.Length > 0)
							eggTimerIndex = ++eggTimerIndex % eggTimer.Length;
					}
					else
					{
						eggTimerVisible = true;
						eggTimerIndex = 0;
					}
					eggTimerShowTime = Time.realtimeSinceStartup + eggTimerDelay;
				}
				
				if(eggTimerVisible)
				{
					GUI.Label(timerDialogRect, dialogBox);
					GUI.Label(timerImageRect, eggTimer[eggTimerIndex]);
					GUI.Label(timerLabelRect, Localizer.Get("label.communicating"));
				}
			}
		}

		// Releases focus on the first frame after showGUI goes false, whether the dialog was
		// closed by back or from elsewhere.
		if(!showGUI && hasFocus)
		{
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
		
		GUI.matrix = svMat; // restore matrix before returning
	}

	/// <summary>
	/// Undoes the pause set when a request starts and stops the hourglass.
	/// </summary>
	private void restoreTime()
	{
		Time.timeScale = 1;
		eggTimerShowTime = 0;
		eggTimerVisible = false;
	}

	private bool isValidCodeSyntax()
	{
		// Checks the length first, so anything not exactly as long as codeExample is rejected
		// before the regex runs. codeRegex exists only after the first focused frame, and this is
		// only called from later states.
		bool valid = (codeText.Length == codeExample.Length);
		if(valid)
		{
			valid = codeRegex.IsMatch(codeText);
		}
		return valid;
	}

	private void InitEncryption()
	{
		MainMenuGiftCode obj = this;

		executing = true;
		state = State.Initializing1;
		// The game stays paused while the dialog waits. restoreTime lifts the pause in
		// Initializing2 or ServerUnavailable.
		Time.timeScale = 0;
		hasCertificate = false;
		hasEncryption = false;
		string method = "POST";
		string path = BootLoader.RestApiServer + "/api/get_certificate";
		// UrlEncode is given alternating name and value entries.
		string param = RestClient.UrlEncode(new string[] {
				"save_id",  Melrotor.GameData.GameGuid.ToString(),
				"package",  BootLoader.bundleIdentifier,
				"version",  BootLoader.bundleVersion,
				});
		if(client.StartCommand(method, path, param, contentType, CryptoRequestCallback1))
		{
			if(A.Log)
				Debug.Log("REST " + method + " " + path + " " + param);
			// A running hourglass keeps its schedule when a later request in the chain starts.
			if(eggTimerShowTime == 0)
			{
				eggTimerShowTime = Time.realtimeSinceStartup + eggTimerWait;
				eggTimerVisible = false;
			}
		}
		else
		{
			Debug.LogError("Failed to execute REST command: " + path);
			obj.FinalizeEncryption(false);
		}
	}

	public virtual void CryptoRequestCallback1(System.Net.HttpStatusCode httpStatus)
	{
		MainMenuGiftCode obj = this;

		if(A.Log)
			Debug.Log("CryptoRequestCallback1 httpStatus=" + httpStatus);
		if(httpStatus == System.Net.HttpStatusCode.OK)
		{
			string jsonResponse = client.getResponse();
			// Only the certificate is stored here. The next step, SendAesKey, is started from
			// OnGUI's Initializing1 branch.
			hasCertificate = CryptoHelper.LoadCertificate(jsonResponse);
			if(!hasCertificate)
			{
				obj.FinalizeEncryption(false);
			}
		}
		else
		{
			obj.FinalizeEncryption(false);
		}
	}

	private void SendAesKey()
	{
		MainMenuGiftCode obj = this;

		// The fresh AES key is kept locally and sent RSA-encrypted. The server shows it holds the
		// key by returning response_text encrypted with it.
		byte[] key = CryptoHelper.CreateAesKey();
		CryptoHelper.SetAesKey(key);
		state = State.Initializing2;
		string method = "POST";
		string path = BootLoader.RestApiServer + "/api/set_aeskey";
		string encrypted = CryptoHelper.EncryptRSA(key);
		string param = RestClient.UrlEncode(new string[] {
				"message",  encrypted,
				"save_id",  Melrotor.GameData.GameGuid.ToString(),
				"package",  BootLoader.bundleIdentifier,
				"version",  BootLoader.bundleVersion,
				"response_text", "mymessage"
				});
		if(client.StartCommand(method, path, param, contentType, CryptoRequestCallback3))
		{
			if(A.Log)
				Debug.Log("REST " + method + " " + path + " " + param);
			if(eggTimerShowTime == 0)
			{
				eggTimerShowTime = Time.realtimeSinceStartup + eggTimerWait;
				eggTimerVisible = false;
			}
		}
		else
		{
			Debug.LogError("Failed to execute REST command: " + path);
			obj.FinalizeEncryption(false);
		}
	}

	public virtual void CryptoRequestCallback3(System.Net.HttpStatusCode httpStatus)
	{
		MainMenuGiftCode obj = this;

		if(A.Log)
			Debug.Log("CryptoRequestCallback3 httpStatus=" + httpStatus);
		if(httpStatus == System.Net.HttpStatusCode.OK)
		{
			string jsonResponse = client.getResponse();
			string decrypted = CryptoHelper.DecryptAES(jsonResponse);
			// The exchange succeeds only if the decrypted reply equals the response_text sent in
			// SendAesKey.
			bool bSuccess = (decrypted == "mymessage");
			obj.FinalizeEncryption(bSuccess);
		}
		else
		{
			obj.FinalizeEncryption(false);
		}
	}

	/// <summary>
	/// Success sets hasEncryption, which lets Initializing2 reach Ready. Failure clears both flags
	/// so the next Initialize repeats the whole exchange, and it shows ServerUnavailable meanwhile.
	/// </summary>
	private void FinalizeEncryption(bool success)
	{
		if(A.Log)
			Debug.Log("FinalizeEncryption success=" + success);
		executing = false;
		if(success)
		{
			hasEncryption = true;
		}
		else
		{
			state = State.ServerUnavailable;
			hasCertificate = false;
			hasEncryption = false;
		}
	}
	
	private void parseGiftCode(string response)
	{
		// Both arrays are sized to the dictionary count; an empty result gives zero-length arrays,
		// and CodeOk then shows no message.
		var parsedDict = KeycodesParser.Parse(response);
		int length = parsedDict.Count;
		gift_keycodes = new string[length];
		gift_messages = new string[length];
		length = 0;
		foreach(string key in parsedDict.Keys)
		{
			gift_keycodes[length] = key;
			gift_messages[length] = parsedDict[key];
			length++;
		}
	}

	private void checkButtonClick()
	{
		MainMenuGiftCode obj = this;

		executing = true;
		state = State.CheckingCode;
		Time.timeScale = 0;
		obj.CheckCode(codeText);
		selectedIndex = 0;
		if(eggTimerShowTime == 0)
		{
			eggTimerShowTime = Time.realtimeSinceStartup + eggTimerWait;
			eggTimerVisible = false;
		}
	}
	
	private void redeemButtonClick()
	{
		MainMenuGiftCode obj = this;

		executing = true;
		state = State.RedeemingCode;
		Time.timeScale = 0;
		obj.RedeemCode(codeText);
		selectedIndex = 0;
		if(eggTimerShowTime == 0)
		{
			eggTimerShowTime = Time.realtimeSinceStartup + eggTimerWait;
			eggTimerVisible = false;
		}
	}
	
	private void updateGameModel()
	{
		executing = true;
		state = State.UpdatingGameModel;
		Time.timeScale = 0;
		// OnGUI polls RedeemGiftCode.executing and RedeemGiftCode.success in the UpdatingGameModel
		// state.
		RedeemGiftCode.Redeem(gift_keycodes);
		selectedIndex = -1;
		if(eggTimerShowTime == 0)
		{
			eggTimerShowTime = Time.realtimeSinceStartup + eggTimerWait;
			eggTimerVisible = false;
		}
	}

	private void CheckCode(string giftCode)
	{
		string method = "POST";
		string path = BootLoader.RestApiServer + "/api/check_code";
		string param = RestClient.UrlEncode(new string[] {
				"code",     giftCode,
				"save_id",  Melrotor.GameData.GameGuid.ToString(),
				"package",  BootLoader.bundleIdentifier,
				"version",  BootLoader.bundleVersion,
				});
		if(client.StartCommand(method, path, param, contentType, RequestCallback))
		{
			if(A.Log)
				Debug.Log("REST " + method + " " + path + " " + param);
		}
		else
		{
			Debug.LogError("Failed to execute REST command: " + path);
			// If the request cannot start, the state goes straight to ServerUnavailable, where
			// OnGUI lifts the pause.
			executing = false;
			state = State.ServerUnavailable;
		}
	}

	private void RedeemCode(string giftCode)
	{
		string method = "POST";
		string path = BootLoader.RestApiServer + "/api/redeem_code";
		string param = RestClient.UrlEncode(new string[] {
				"code",     giftCode,
				"save_id",  Melrotor.GameData.GameGuid.ToString(),
				"package",  BootLoader.bundleIdentifier,
				"version",  BootLoader.bundleVersion,
				});
		if(client.StartCommand(method, path, param, contentType, RequestCallback))
		{
			if(A.Log)
				Debug.Log("REST " + method + " " + path + " " + param);
		}
		else
		{
			Debug.LogError("Failed to execute REST command: " + path);
			executing = false;
			state = State.ServerUnavailable;
		}
	}

	/// <summary>
	/// Shared by the check and redeem requests, it only clears executing; OnGUI reads the status
	/// and response from client on the next frame.
	/// </summary>
	public virtual void RequestCallback(System.Net.HttpStatusCode httpStatus)
	{
		executing = false;
	}
}
