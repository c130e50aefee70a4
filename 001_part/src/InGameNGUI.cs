/*
 * Lets scripts reach the in-game NGUI widgets through one component that it hands to other code.
 * In Awake it finds, by reflection, a field named inGameNGUI on each type in nguiInjectArray and
 * writes this instance into it. It caches those fields in a static array shared by every instance.
 * It then searches MyGameRoot's children for four mediator components by type name. The public
 * methods later forward UI updates to them through SendMessage. It also drives the sanity label
 * and fill sprite, the code-key sprite and the RAM progress bar.
 */
using System;
using UnityEngine;
using Melrotor;

/// Centralized access to NGUI prefab assets from scripts
public class InGameNGUI : MonoBehaviour {

	 /// <summary>
	 /// Runs parallel to nguiInjectArray, index for index. An entry stays null where the type is
	 /// null or has no inGameNGUI field. Being static, it is built by the first Awake and reused by
	 /// every later instance.
	 /// </summary>
	 static System.Reflection.FieldInfo[] nguiFieldArray;
	
	public GameObject MyGameRoot;
	
	public HUDText hud;
	public UISprite codeKey;
	public UISprite ramBlock;
	public UILabel sanityAmountLabel;
	public UISprite sanityAmountSprite;
	public UILabel codeKeyAmountLabel;
	
	/// <summary>
	/// Found by type name in Awake and used only through SendMessage. Each stays null if no
	/// matching child exists, and the forwarding methods then do nothing.
	/// </summary>
	public Component inGameMediator;
	public Component missionMediator;
	public Component downloadMediator;
	public Component sharingMediator;
	
	public bool IsLevelChallenge;
	
	/// <summary>
	/// Each unit adds 10 to the displayed sanity percentage and turns the label red (see
	/// UpdateSanity).
	/// </summary>
	public int CollectedSanityCount = 0;
	
	 /// <summary>
	 /// The trailing null yields a null slot in nguiFieldArray, which both Awake loops skip.
	 /// </summary>
	 static UnityScript.Lang.Array nguiInjectArray = new UnityScript.Lang.Array(new object[] {
		typeof(EnemyBase),
		typeof(ExplodeEnemiesGenerator),
		typeof(ExplodeEnemiesLevel06BossMech01),
		typeof(ExplodeFinalBossEnemies),
		typeof(ExplodeFinalBossEnemies1),
		typeof(ExplodeFinalBossEnemies2),
		typeof(ExplodeTurrent01),
		typeof(GameModel),
		typeof(GeneratorDetonatorInstantiation),
		typeof(HealthAmountCounting),
		typeof(InGameUI),
		typeof(Level03DoorCrash),
		typeof(NitrogenBlastInstantation),
		typeof(Player_Collisions_Base),
		typeof(PlayerHealthDecrease),
		typeof(ScrapCollectionMechanical),
		typeof(ScrapCollectionElectrical),
		typeof(TGEventProxy),
		null
	});

	public virtual void Awake() {
		string targetFieldName = "inGameNGUI";
		const System.Reflection.BindingFlags bindingAttr = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
		Type type = null;
		int i = default(int);
		float time = default(float);

		// Reflection runs only while the static cache is unset, so only the first instance to wake
		// pays for it.
		if (Boo.Lang.Runtime.RuntimeServices.op_Equality(nguiFieldArray, null)) {
			time = Time.realtimeSinceStartup;
			nguiFieldArray = new System.Reflection.FieldInfo[nguiInjectArray.length];
			for (i = 0; i < nguiInjectArray.length; i++) {
				type = nguiInjectArray[i] as Type;
				if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(type, null)) {
					// The lookup covers instance and static, public and non-public fields. A type
					// without the field is logged and keeps a null slot.
					nguiFieldArray[i] = type.GetField(targetFieldName, bindingAttr);
					if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(nguiFieldArray[i], null)) {
						nguiFieldArray[i] = type.GetField(targetFieldName, bindingAttr);
					} else {
						Debug.LogError(String.Format("Type '{0}' can not be injected for NGUI", type));
					}
				} else {
					nguiFieldArray[i] = (null as System.Reflection.FieldInfo);
				}
			}
			time = Time.realtimeSinceStartup - time;
		}

		time = Time.realtimeSinceStartup;
		// Every cached field receives this instance, whatever it held before, so the most recently
		// awoken InGameNGUI wins.
		for (i = 0; i < nguiFieldArray.Length; i++) {
			System.Reflection.FieldInfo field = nguiFieldArray[i];
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(field, null)) {
				type = nguiInjectArray[i] as Type;
				// The Type object is passed as the target. For a static field, FieldInfo ignores
				// the target.
				var fieldValue = field.GetValue(type);
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(fieldValue, null)) {
					field.SetValue(type, this);
				} else {
					field.SetValue(type, this);
				}
			}
		}

		// OnDestroy clears this only if it still holds this instance's hud.
		HUDProxy.hud = hud;

		time = Time.realtimeSinceStartup - time;
		
		if (MyGameRoot == null) MyGameRoot = this.gameObject;
		
		//////////////DEPLOY////////////
		
		Component[] componentsInChildren = MyGameRoot.GetComponentsInChildren(typeof(Component),true);
		foreach (Component componentInChildren in componentsInChildren) {
			if (componentInChildren == null) {
				Debug.LogError("NULL component in " + MyGameRoot);
				continue;
			} else if (componentInChildren.GetType().Name == "InGameMediator") {
				inGameMediator = componentInChildren;
			} else if (componentInChildren.GetType().Name == "MissionMediator") {
				missionMediator = componentInChildren;
			} else if (componentInChildren.GetType().Name == "DownloadMediator") {
				downloadMediator = componentInChildren;
			} else if (componentInChildren.GetType().Name == "SharingMediator") {
				sharingMediator = componentInChildren;
			}
		}
		//////////////DEPLOY////////////
	}

	public virtual void Start() {
		UpdateSanity(GameModel.GetInstance().GetSanity());
		UpdateSanityTime(0F);
		
		// On the challenge level the RAM block sprite takes the code key's place, so
		// activateCodeKey and deactivateCodeKey toggle ramBlock instead.
		IsLevelChallenge = Application.loadedLevelName == "Challenge_Level";
		if (IsLevelChallenge && ramBlock != null) codeKey = ramBlock;
	}

	public virtual void OnDestroy() {
		// Another instance may have replaced the HUD since, so only our own reference is cleared.
		if (HUDProxy.hud == hud) HUDProxy.hud = null;
	}

	/// <summary>
	/// For example, sanity 40 with CollectedSanityCount 0 shows "40%". With a count of 2 it shows
	/// "[FF0000]60%", where the NGUI colour tag makes the text red.
	/// </summary>
	public virtual void UpdateSanity(int sanity) {
		if (sanityAmountLabel != null) {
			if (CollectedSanityCount == 0) {
				sanityAmountLabel.text = String.Format("{0}%", sanity);
			} else {
				sanityAmountLabel.text = String.Format("[FF0000]{0}%", sanity + CollectedSanityCount * 10F);
			}
		}
	}

	public virtual void UpdateSanityTime(float timeRemaining) {
		// Ten seconds fills the sprite completely, so 7.5 seconds remaining gives 0.75 and 0
		// empties it.
		if (sanityAmountSprite != null) sanityAmountSprite.fillAmount = timeRemaining/10F;
	}

	public virtual void ShowHudText(string text) {
		HUDProxy.ShowHudText(text);
	}

	public static string plusNumber(int number) {
		// Positive numbers get an explicit sign: 5 gives "+5", while 0 gives "0" and -3 gives
		// "-3".
		return number <= 0 ? number.ToString() : "+" + number;
	}

	public virtual void UpdatePlayerLevelToExpBar() {
		if (inGameMediator != null) inGameMediator.SendMessage("UpdatePlayerLevelToExpBar", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void UpdateQuestInfo(string text) {
		if (missionMediator != null) missionMediator.SendMessage("UpdateQuestInfo", text, SendMessageOptions.DontRequireReceiver);
	}

	public virtual void UpdateTimer(int seconds) {
		if (missionMediator != null) missionMediator.SendMessage("UpdateTimer", seconds, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// The mediator's object is activated before the coroutine starts, and the coroutine delivers
	/// the message a frame later.
	/// </summary>
	public virtual void StartRamProgressbar(int seconds, bool uploading) {
		if (downloadMediator != null) {
			if (!downloadMediator.gameObject.activeSelf) downloadMediator.gameObject.SetActive(true);
			StartCoroutine(ramCoroutine(seconds, uploading));
		}
	}

	/// <summary>
	/// This method dereferences downloadMediator without a check and relies on StartRamProgressbar
	/// having checked it. The bool selects between the upload and download messages.
	/// </summary>
	public virtual System.Collections.IEnumerator ramCoroutine(int seconds, bool uploading) {
		yield return null;
		if (uploading) downloadMediator.SendMessage("StartRamUpload", seconds, SendMessageOptions.DontRequireReceiver);
		else downloadMediator.SendMessage("StartRamDownload", seconds, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// The stop message is sent before the object is deactivated.
	/// </summary>
	public virtual void StopRamProgressbar() {
		if (downloadMediator != null) {
			downloadMediator.SendMessage("StopRamProgressbar", SendMessageOptions.DontRequireReceiver);
			downloadMediator.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// This acts only on a real visibility change, so the HUD text appears once per change. A null
	/// message shows no text.
	/// </summary>
	public virtual void activateCodeKey(string hudMessage) {
		if (codeKey != null && !codeKey.gameObject.activeSelf) {
			codeKey.gameObject.SetActive(true);
			if (hudMessage != null) ShowHudText(hudMessage);
		}
	}

	public virtual void deactivateCodeKey(string hudMessage) {
		if (codeKey != null && codeKey.gameObject.activeSelf) {
			codeKey.gameObject.SetActive(false);
			if (hudMessage != null) ShowHudText(hudMessage);
		}
	}

	/// <summary>
	/// For example, amount 3 shows "+30%", and 0 clears and hides the label. The sanity label is
	/// refreshed afterwards, but only when the amount label exists.
	/// </summary>
	public virtual void setCodeKeyAmount(int amount) {
		if (codeKeyAmountLabel != null) {
			if (amount != 0) {
				if (!codeKeyAmountLabel.gameObject.activeSelf) codeKeyAmountLabel.gameObject.SetActive(true);
				codeKeyAmountLabel.text = string.Format("+{0}%", amount*10F);
			} else {
				codeKeyAmountLabel.text = string.Empty;
				codeKeyAmountLabel.gameObject.SetActive(false);
			}

			UpdateSanity(GameModel.GetInstance().GetSanity());
		}
		if (A.Log) Debug.Log("setCodeKeyAmount = " + amount);
	}
}
