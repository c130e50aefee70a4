/*
 * Drives a one-off Facebook sharing prompt for boss kills: a small open button first, then a
 * dialog whose texts and sprite are chosen by the tracked MaskValue. Start hides both, binds the
 * labels, sprite and buttons by child object name, and sets up controller navigation when a
 * controller is found. showOpenSharingButton records the value and either shows the button or, for
 * the humanoid boss, asks the event dispatcher to show the dialog directly. While the button is
 * up, the dispatcher's menu button is hidden and its click is routed here. shareCLick logs in if
 * needed, then a coroutine waits for login before sharing and resetting the tracked value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Melrotor;

public class SharingMediator : MonoBehaviour
{
	public GameObject MyGameRoot;
	/// <summary>
	/// Local Y given to the open button in showOpenSharingButton whenever a dispatcher component
	/// exists.
	/// </summary>
	public int sharingButtonYforController = 280;

	public UILabel facebookText;
	public UILabel notificationInfo;
	public UISprite spriteFbImage;

	public GameObject MySharingDialog;
	public GameObject MySharingButton;

	public UIButton SpriteshareButton;
	public UIButton SpriteDoneButton;

	public MaskValue maskValueToTrack;
	public UICamera myCamera;

	/// <summary>
	/// Set by OnLocalize to the current language and read nowhere else in this class.
	/// </summary>
	private string mLanguage = null;
	private UIButton _sharingButton;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy only while it still refers to this instance, so
	/// destroying an older instance does not wipe a newer one.
	/// </summary>
	public static SharingMediator INSTANCE
	{
		get;
		private set;
	}

	private void Awake()
	{
		INSTANCE = this;
	}

	void Start ()
	{
		if (MyGameRoot == null) {
			MyGameRoot = this.gameObject;
		}

		hideOpenSharingButton();
		hideSharingDialog();
		
		// SetupObjects must run before OnLocalize, because DoUpdate writes to the labels and
		// sprite it binds.
		SetupObjects();
		OnLocalize();

		// controller setup
		tInput.CheckController();
		if (tInput.hasController) {
			// myCamera is only set here; showSharingDialog uses a non-null camera to decide
			// whether to preselect the Done button.
			myCamera = NavigationHelper.getNguiCamera();
			if (myCamera != null) {
				NavigationHelper.installNavigationFor(SpriteshareButton);
				NavigationHelper.installNavigationFor(SpriteDoneButton);
			}
		}
	}

	private void OnDestroy()
	{
		if (INSTANCE == this) {
			INSTANCE = null;
		}
	}

	/// <summary>
	/// False without Facebook; otherwise true only while GameData holds no entry for the value.
	/// </summary>
	public bool CanOpenSharing(MaskValue maskValue)
	{
		if (!BootLoader.FB.HasFacebook) {
			return false;
		}
		bool hasValue = GameData.INSTANCE.HasValue(maskValue);
		return !hasValue;
	}

	public void showOpenSharingButton(MaskValue maskValue)
	{
		if (CanOpenSharing(maskValue)) {
			this.maskValueToTrack = maskValue;

			//
			// special rule if the share is for the humanoid boss, because melrotor is falling
			// and we cannot show a sharing dialog
			//
			if (maskValue == MaskValue.FB_HUMANOID_BOSS_KILLED) {
				// The open button is skipped here; without a dispatcher component nothing is
				// shown, though the value stays tracked.
				if (GameData.INSTANCE.dispatcherComponent != null) {
					TGEventDispatcher dispatcher = (TGEventDispatcher) GameData.INSTANCE.dispatcherComponent;
					dispatcher.showSharingDialog();
				}
			} else {

				hideSharingDialog ();

				if (MySharingButton != null) {
					MySharingButton.SetActive(true);

					// adjust position if controller in use
					if (GameData.INSTANCE.dispatcherComponent != null) {
						TGEventDispatcher dispatcher = (TGEventDispatcher) GameData.INSTANCE.dispatcherComponent;
						// hideSharingDialog removes this handler only if it is still the one
						// installed.
						dispatcher.onMenuButtonClick = OnMenuButtonClick;
						dispatcher.MenuButton.SetActive(false);

						Vector3 pos = MySharingButton.transform.localPosition;
						MySharingButton.transform.localPosition = new Vector3 (pos.x, sharingButtonYforController, pos.z);
					}
				}
			}
		}
	}

	/// <summary>
	/// Unregisters itself before showing the dialog, so one click opens it once; always returns
	/// true.
	/// </summary>
	public bool OnMenuButtonClick()
	{
		MenuBeep.PlayMenuBeep ();
		if (GameData.INSTANCE.dispatcherComponent != null) {
			TGEventDispatcher dispatcher = (TGEventDispatcher)GameData.INSTANCE.dispatcherComponent;
			dispatcher.onMenuButtonClick = null;
			dispatcher.showSharingDialog ();
		}
		
		return true;
	}


	public void hideOpenSharingButton()
	{
		if (MySharingButton != null) {
			MySharingButton.SetActive(false);
		}
	}

	public void enableOpenSharingButton()
	{
		// _sharingButton is bound in SetupObjects from the child named SpriteNotification; until
		// then this does nothing.
		if (_sharingButton != null && !_sharingButton.isEnabled) {
			_sharingButton.enabled = true;
		}
	}

	public void disableOpenSharingButton()
	{
		if (_sharingButton != null && _sharingButton.isEnabled) {
			_sharingButton.enabled = false;
		}
	}

	public bool IsButtonVisible()
	{
		return MySharingButton != null && MySharingButton.activeSelf;
	}

	public bool IsDialogVisible()
	{
		return MySharingDialog != null && MySharingDialog.activeSelf;
	}

	public void showSharingDialog()
	{
		if (A.Log) {
			Debug.Log("showSharingDialog");
		}
		hideOpenSharingButton();

		if (MySharingDialog != null) {
			tInput.CheckController();
			// Refreshes texts for the current tracked value before the dialog becomes active.
			DoUpdate();
			MySharingDialog.SetActive(true);

			if (myCamera != null) {
				// Gives controller focus to the Done button.
				UICamera.selectedObject = SpriteDoneButton.gameObject;
			}
		}
	}

	public void hideSharingDialog()
	{		
		if (A.Log) {
			Debug.Log("hideSharingDialog");
		}
		if (MySharingDialog != null) {
			MySharingDialog.SetActive(false);
		}
		if (GameData.INSTANCE.dispatcherComponent != null) {
			TGEventDispatcher dispatcher = (TGEventDispatcher)GameData.INSTANCE.dispatcherComponent;
			if (dispatcher.onMenuButtonClick == OnMenuButtonClick) {
				dispatcher.onMenuButtonClick = null;
			}
			UICamera.selectedObject = null;
			// Clears the selection and resets input axes, so the closing press does not carry into
			// the following controls.
			Input.ResetInputAxes ();
		}
	}

	protected IEnumerator fbShare()
	{
		// Polls once per second; if login never completes, the loop runs until StopAllCoroutines
		// or this object is destroyed.
		while (!BootLoader.FB.IsLoggedIn) {
			yield return new WaitForSeconds(1f);
		}
		BootLoader.FB.SimpleShare(maskValueToTrack);
		maskValueToTrack = 0;
	}

	public void shareCLick()
	{
		if (!BootLoader.FB.IsLoggedIn) {
			BootLoader.FB.FbLogin();
		}
		// Stopping earlier coroutines keeps repeated clicks from running several share waits at
		// once.
		StopAllCoroutines();
		StartCoroutine(fbShare());
	}

	public void closeClick()
	{
		if (A.Log) {
			Debug.Log("closeClick");
		}
		hideSharingDialog();
	}

	public void OnLocalize()
	{
		if (Localizer.currentLanguage != mLanguage) {
			mLanguage = Localizer.currentLanguage;
		}
		DoUpdate();
	}

	
	private void DoUpdate()
	{
		// With no value tracked nothing changes; a value outside the five cases also leaves the
		// texts as they were.
		if (maskValueToTrack == MaskValue.NO_MASK_VALUE) {
			return;
		}
		switch (maskValueToTrack) {
		case MaskValue.FB_SPIDER_BOSS_KILLED:
			facebookText.text = Localizer.Get("disp.facebooktext1");
			notificationInfo.text = Localizer.Get("disp.notification1");
			// Sprite names also come through Localizer, so each language can name its own image.
			spriteFbImage.spriteName = Localizer.Get("spritename.boss.spider");
			break;
		case MaskValue.FB_OVERSEER_BOSS_KILLED:
			facebookText.text = Localizer.Get("disp.facebooktext2");
			notificationInfo.text = Localizer.Get("disp.notification2");
			spriteFbImage.spriteName = Localizer.Get("spritename.boss.overseer");
			break;
		case MaskValue.FB_HUMANOID_BOSS_KILLED:
			facebookText.text = Localizer.Get("disp.facebooktext3");
			notificationInfo.text = Localizer.Get("disp.notification3");
			spriteFbImage.spriteName = Localizer.Get("spritename.boss.humanoid");
			break;
		case MaskValue.FB_MK5_SENTRY_BOSS_KILLED:
			facebookText.text = Localizer.Get("disp.facebooktext4");
			notificationInfo.text = Localizer.Get("disp.notification4");
			spriteFbImage.spriteName = Localizer.Get("spritename.boss.elevator");
			break;
		case MaskValue.FB_AI_FRAGMENT_BOSS_KILLED:
			facebookText.text = Localizer.Get("disp.facebooktext5");
			notificationInfo.text = Localizer.Get("disp.notification5");
			spriteFbImage.spriteName = Localizer.Get("spritename.boss.tactail");
			break;
		}
	}
	
	private void SetupObjects()
	{
		var includeInactive = true;
		// includeInactive is needed because Start has already hidden the dialog and button before
		// this search runs.
		foreach(var label in MyGameRoot.GetComponentsInChildren<UILabel>(includeInactive)) {
			switch(label.name) {
			case "LabelFacebookText": 	
				Attach(out facebookText, label); 	
				break;
			case "LabelNotificationInfo": 				
				Attach(out notificationInfo, label); 
				break;
			}
		}

		foreach(var sprite in MyGameRoot.GetComponentsInChildren<UISprite>(includeInactive)) {
			switch(sprite.name) {
				case "SpriteFbImage": 
					Attach(out spriteFbImage, sprite); 
				break;
			}
		}
		
		foreach(var button in MyGameRoot.GetComponentsInChildren<UIButton>(includeInactive)) {
			switch(button.name) {
			case "Spriteshare": 	
				Attach(out SpriteshareButton, button); 
				break;
			case "SpriteDone": 	
				Attach(out SpriteDoneButton, button); 
				break;
			case "SpriteNotification": 	
				Attach(out _sharingButton, button); 
				break;
			}
		}
	}

	/// <summary>
	/// Assigns component to the out field; generic so one helper serves labels, sprites and
	/// buttons.
	/// </summary>
	private void Attach<T>(out T label, T component)
	{
		label = component;
	}
}
