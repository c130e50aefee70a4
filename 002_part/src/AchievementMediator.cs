/*
 * Builds and drives a menu of achievement groups. LoadAchievements clones the one inactive
 * template child of the single UIGrid under GridAchievements once per group, unclaimed groups
 * first. UpdateAchievement then fills each clone's labels, sliders and claim sprites from
 * TGAchievement data. Clones are kept in a static map keyed by group id, which ReloadAchievements
 * and ClaimButtonClicked use to refresh entries in place. While enabled, the mediator holds tInput
 * focus, handles the gamepad back and claim buttons, and keeps some UI object selected; disabling
 * destroys the clones.
 */
using System;
using System.Collections.Generic;
using System.Text;

using UnityEngine;
using EVDEFEN;

public class AchievementMediator : MonoBehaviour
{
	/// <summary>
	/// Set by the most recent Awake; static ReloadAchievements goes through it to build the list
	/// when no items exist.
	/// </summary>
	private static AchievementMediator instance;
	/// <summary>
	/// Assigned by LoadAchievements and repositioned after each reload.
	/// </summary>
	private static UIGrid grid;

	public GameObject SpriteHeader;
	public GameObject GridAchievements;
	public GamepadSprite gamepadSprite;
	public GameObject firstFocusItem;
	public GameObject currentFocusItem;
	
	private tInput myInput;
	private bool hasFocus;
	/// <summary>
	/// The prompt shown before OnEnable replaced it, restored in OnDisable when a controller is
	/// present.
	/// </summary>
	private GamepadSprite.ButtonType savedButtonType;

	private static Dictionary<string, int> SortMode1;
	private static Dictionary<string, int> SortMode2;

	void Awake()
	{
		instance = this;
		myInput = tInput.Instance;
		// The static star text is replaced by the localized one, so every later UpdateAchievement
		// uses it.
		starCharacter = Localizer.Get("special.char.star");
	}

	void OnDestroy()
	{
		if(instance == this)
		{
			instance = null;
		}
		_gridItemRoot.Clear();
	}

	void OnEnable()
	{
		if(MyGame.AchievementManager == null)
		{
			Debug.LogWarning("MyGame.AchievementManager is NULL");
			enabled = false;
			return;
		}

		// hasFocus keeps focus from being taken twice and pairs each SetFocus with the UnsetFocus
		// in OnDisable.
		if(!hasFocus)
		{
			myInput.SetFocus(this);
			hasFocus = true;
		}

		if(gamepadSprite != null)
		{
			savedButtonType = gamepadSprite.buttonType;
			
			// B2 is the back button handled in Update; without a controller the prompt is hidden.
			if(tInput.hasController)
			{
				gamepadSprite.setButton(GamepadSprite.ButtonType.B2);
			}
			else
			{
				gamepadSprite.setButton(GamepadSprite.ButtonType.None);
			}
		}
		
		selectBestItem();
	}

	void OnDisable()
	{
		if(hasFocus)
		{
			myInput.UnsetFocus(this);
			hasFocus = false;

		}

		if(gamepadSprite != null)
		{
			if(tInput.hasController)
			{
				gamepadSprite.setButton(savedButtonType);
			}
			else
			{
				gamepadSprite.setButton(GamepadSprite.ButtonType.None);
			}
		}

		Debug.Log ("Delete items: " + newItems.Count);
		// Destroying the clones and then clearing the map leaves it empty, so the next
		// ReloadAchievements rebuilds the list instead of updating removed objects.
		foreach(GameObject item in newItems)
		{
			Destroy(item);
		}
		newItems.Clear();

		_gridItemRoot.Clear();
	}

	void Update ()
	{
		if(hasFocus && tInput.hasController)
		{
			// Back sends socialButtonClick to the dispatcher and returns, which skips selection
			// repair for that frame.
			if(myInput.GetFaceButtonB2(this) || myInput.GetEscapeOrSelectButton(this))
			{
				Melrotor.GameData.INSTANCE.dispatcherComponent.SendMessage("socialButtonClick", SendMessageOptions.DontRequireReceiver);
				return;
			}
			else if(currentFocusItem != null && myInput.GetFaceButtonA1(this))
			{
				// A1 claims through the focused entry's AchievementButton, which forwards only
				// when its claim item is active.
				AchievementButton button = currentFocusItem.GetComponent<AchievementButton>();
				
				if(button != null)
				{
					button.OnClickClaim();
				}
			}
		}

		// if something messed around with the focus, give it back when needed
		if(UICamera.selectedObject == null)
		{
			if(A.Log)
			{
				Debug.Log ("UICamera.selectedObject NULL");
			}
			selectBestItem();
		}
	}

	/// <summary>
	/// Preference order is the last focused entry, then the first created entry, then the mediator
	/// itself, so the selection is never left empty.
	/// </summary>
	private void selectBestItem()
	{
		// is a child to select from the achievement grid?
		if(currentFocusItem != null)
		{
			UICamera.selectedObject = currentFocusItem;
		}
		// else is there a success medal item to select?
		else if(firstFocusItem != null)
		{
			UICamera.selectedObject = firstFocusItem;
		}
		else
		{
			UICamera.selectedObject = this.gameObject;
			if(A.Log)
			{
				Debug.LogWarning("BAD - focus lost from grid!");
			}
		}
	}
	
	/// <summary>
	/// Called from AchievementButton.OnSelect; the remembered item is what selectBestItem restores
	/// later.
	/// </summary>
	public void childSelected(GameObject selectedChild)
	{
		currentFocusItem = selectedChild;
		UICamera.selectedObject = selectedChild;
	}


	
	/// <summary>
	/// Hides the pressed claim button and then refreshes that group's entry from the manager; an
	/// unknown group id only hides the button.
	/// </summary>
	public static void ClaimButtonClicked(string groupId, UIButton button)
	{
		button.gameObject.SetActive(false);

		GameObject child;
		TGAchievement tga;
		if(_gridItemRoot.TryGetValue(groupId, out child))
		{
			if(MyGame.AchievementManager.Achievements.TryGetValue(groupId, out tga))
			{
				UpdateAchievement(child, tga);
			}
		}
	}
	
	public void LoadAchievements()
	{

		SetupHeader(SpriteHeader);
		
		// The private overload returns the first clone: the first group with unclaimed
		// achievements if one exists, otherwise the first group.
		GameObject firstItem = LoadAchievements(GridAchievements);
		
		if(firstItem != null)
		{
			firstFocusItem = firstItem;
			currentFocusItem = firstItem;
			UICamera.selectedObject = firstItem;
		}

		if(A.Log)
		{
			Debug.Log ("LoadAchievements: mediator.selected=" + currentFocusItem);
		}
	}
	
	public static void ReloadAchievements()
	{
		// An empty map means nothing is built yet, or the items were cleared by OnDisable or
		// OnDestroy, so the list is built fully; otherwise the existing entries are updated.
		if(_gridItemRoot.Count == 0)
		{
			if(instance != null)
			{
				instance.LoadAchievements();
				grid.Reposition();
			}
		}
		else
		{
			// iterate over all items and just update the values of these that are still there
			foreach(string key in _gridItemRoot.Keys)
			{
				TGAchievement tga;
				// Entries whose group id is no longer in the manager's data are left as they are.
				if(MyGame.AchievementManager.Achievements.TryGetValue(key, out tga))
				{
					GameObject item = _gridItemRoot[key];
					UpdateAchievement(item, tga);
				}
			}

			// update the grid
			grid.Reposition();
		}
	}

	private void SetupHeader(GameObject headerRoot)
	{
		if(headerRoot == null)
		{
			Debug.LogError("headerRoot not found for " + gameObject.name);
			return;
		}

		UILabel[] allLabels = headerRoot.GetComponentsInChildren<UILabel>(true);
		
		foreach(UILabel lbl in allLabels)
		{
			if(lbl.name == "LabelStats")
			{
				// Shows completed over total sub-achievements, for example 7 of 20 as "7/20".
				lbl.text = string.Format("{0}/{1}", MyGame.AchievementManager.CompletedAchievementCount, MyGame.AchievementManager.SubAchievements.Count);
				break;
			}
		}
	}
	
	private GameObject LoadAchievements(GameObject gridRoot)
	{
		if(gridRoot == null)
		{
			Debug.LogError("gridRoot not found for " + gameObject.name);
			return null;
		}
		
		UIGrid[] gridHolders = gridRoot.GetComponentsInChildren<UIGrid>(true);
		
		if(gridHolders.Length == 0)
		{
			Debug.LogError("UIGrid not found for " + gridRoot.gameObject.name);
			return null;
		}
		
		// Building needs exactly one UIGrid and, below it, exactly one child, which is the
		// template; in any other case it logs an error and returns null.
		if(gridHolders.Length != 1)
		{
			Debug.LogError("More than one UIGrid found for " + gridRoot.gameObject.name);
			return null;
		}
		
		grid = gridHolders[0];
		Transform itemRoot = grid.gameObject.transform;
		
		// Once clones are parented to the grid the child count rises above 1, so building again
		// needs the earlier clones to be gone.
		if(itemRoot.childCount != 1)
		{
			Debug.LogError("Child item count is not 1 for for " + grid.gameObject.name);
			return null;
		}
		
		GameObject mock = itemRoot.GetChild(0).gameObject;
		
		// The template stays inactive, so only the clones are shown.
		if(mock.activeSelf)
		{
			mock.SetActive(false);
		}

		// The map is cleared first because Dictionary.Add throws on a key that is already present.
		_gridItemRoot.Clear();
		List<string> keys = MyGame.AchievementManager.AchievementKeys;

		// The counter continues across both passes, so names follow creation order: with group A
		// fully claimed and group B unclaimed, B becomes 001 and A becomes 002.
		int counter = 0;
		GameObject firstItem = null;

			// unfinished item on top
		for(int i= 0; i < keys.Count; i++)
		{

			TGAchievement tga = MyGame.AchievementManager.Achievements[keys[i] ];
			
			if(tga.UnclaimedAchievementCount > 0)
			{
				GameObject item = CreateAchievementHelper(grid, mock, tga, ref counter);
				
				if(firstItem == null)
				{
					firstItem = item;
				}
			}
		}

		// finished item after the unfinished
		for(int i=0; i < keys.Count; i++){
			TGAchievement tga = MyGame.AchievementManager.Achievements[ keys[i] ];
			
			if(tga.UnclaimedAchievementCount == 0)
			{
				GameObject item = CreateAchievementHelper(grid, mock, tga, ref counter);
				
				if(firstItem == null)
				{
					firstItem = item;
				}
			}
		}

		grid.Reposition();


		return firstItem;
	}
	
	List<GameObject> newItems = new List<GameObject>();

	private GameObject CreateAchievementHelper(UIGrid grid, GameObject mock, TGAchievement tga, ref int counter)
	{
		// Pre-increment makes the first item number 1.
		GameObject item = CreateAchievement(mock, tga, ++counter);
		
		if(item != null && grid != null)
		{
			Transform t = item.transform;
			// The clone is reparented, then its local transform is reset, so it starts at the grid
			// origin at unit scale before Reposition lays it out.
			t.parent = grid.gameObject.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;

			item.layer =  grid.gameObject.layer;

			// Add throws if two groups share a groupId.
			_gridItemRoot.Add(tga.groupId, item);
			// This per-instance list tracks clones for OnDisable to destroy, separate from the
			// static lookup map.
			newItems.Add(item);
		}

		return item;
	}
	
	private GameObject CreateAchievement(GameObject mock, TGAchievement tga, int counter)
	{
		GameObject item = (Instantiate(mock) as GameObject);
		
		NGUITools.SetActive(item, true);
		
		// For example, counter 7 and group id g give the name "007_g".
		item.name = string.Format("{0:000}_{1}", counter, tga.groupId);
		
		UpdateAchievement(item, tga);
		
		return item;
	}
	
	private static string starCharacter = "★"; //"\u2605";
	private static Dictionary<string, GameObject> _gridItemRoot = new Dictionary<string, GameObject>();

	/// <summary>
	/// Static so that the static claim and reload paths can refresh an entry without the instance.
	/// </summary>
	private static void UpdateAchievement(GameObject parent, TGAchievement tga)
	{ 
		int max = tga.Achievements.Count;
		int done = tga.CompletedAchievementCount;
		int claimable = tga.UnclaimedAchievementCount;
		// A group counts as finished only when every level is completed and none is left to claim.
		bool finished = (max == done && claimable == 0);

		TGXAchievement displayed = null;
		
		// The first completed but unclaimed level is shown; only when there is none does
		// tga.Current take its place.
		if(claimable > 0)
		{
			// first try to display an unclaimed item
			foreach(TGXAchievement item in tga.Achievements)
			{
				if(item.completed && !item.claimed)
				{
					displayed = item;
					break;
				}
			}
		}
		
		if(displayed == null)
		{
			// then get the first not completed item
			displayed = tga.Current;
		}
		
		UILabel[] allLabels = parent.GetComponentsInChildren<UILabel>(true);
		
		foreach(UILabel item in allLabels)
		{
			switch(item.name)
			{
			case "AchievementName":
				item.text = Localizer.Get(LK.GetAchievementTitle(tga.groupId));
				break;
				
			case "AchievementDetails":
				if(claimable > 0)
				{
					// hide the details if there are unclaimed achievements
					item.text = string.Empty;
				}
				else if(tga.parallel)
				{
					// parallel can contain the summary of all achievements as text
					StringBuilder list = new StringBuilder();
					// Parallel groups list every level's text, one per line, with the star
					// appended to each completed level.
					foreach(TGXAchievement data in tga.Achievements)
					{
						if(list.Length > 0)
						{
							list.Append('\n');
						}
						// display all texts for all level
						list.Append(Localizer.Get(LK.GetAchievementText(tga.groupId, data.level)));
						if(data.completed)
						{
							list.Append(' ').Append(starCharacter);
						}
					}
					
					item.text = list.ToString();
				}
				else
				{
					// normal achievements display only a text for the current
					if(displayed.maxValue > 1)
					{
						// The level text takes maxValue as a format argument only when the target
						// is above 1.
						item.text = Localizer.Get(LK.GetAchievementText(tga.groupId, displayed.level), displayed.maxValue);
					}
					else
					{
						item.text = Localizer.Get(LK.GetAchievementText(tga.groupId, displayed.level));
					}
				}
				break;

			case "ProgressLabel":
				// Finished shows the done text, parallel groups hide the label, and other groups
				// show the displayed level's current/max.
				if(finished)
				{
					item.gameObject.SetActive(true);
					item.text = Localizer.Get("button.done");
				}
				else if(tga.parallel)
				{
					// has no information to display
					item.gameObject.SetActive(false);
				}
				else
				{
					item.gameObject.SetActive(true);
					item.text = string.Format("{0}/{1}", displayed.currentValue, displayed.maxValue);
				}
				break;

			case "ScrapElectricalReward":
				// Rewards are blanked once the group is finished.
				item.text = (finished)? string.Empty : displayed.reward1.ToString();
				break;

			case "ScrapMechanicalReward":
				item.text = (finished)? string.Empty : displayed.reward2.ToString();
				break;
			}
		}
		
		UISlider[] allSliders = parent.GetComponentsInChildren<UISlider>(true);
		
		foreach(UISlider item in allSliders)
		{
			switch(item.name)
			{
			case "ProgressbarStars":
				// For example, 2 of 4 levels done gives 0.5 with 5 steps, one notch for each level
				// count from 0 to 4.
				item.value = (float)(done) / (float)(max);
				item.numberOfSteps = max+1;
				break;

			case "ProgressbarAchievement":
				if(finished)
				{
					item.gameObject.SetActive(false);
				}
				else if(displayed.maxValue > 1)
				{
					item.gameObject.SetActive(true);
					// percentCompleted runs from 0 to 100 and is scaled to the slider's 0 to 1;
					// zero steps leaves the bar continuous.
					item.value = (float)(displayed.achievement.percentCompleted) / 100.0f;
					item.numberOfSteps = 0;
				}
				else
				{
					item.gameObject.SetActive(false);
				}
				break;
			}
		}
		
		// Claim 
		foreach(UISprite item in parent.GetComponentsInChildren<UISprite>(true))
		{
			if(item.name == "SpriteClaim" || item.name == tga.groupId)
			{
				// The claim sprite is renamed to the group id, so later updates still match it
				// after the template name is gone.
				item.name = tga.groupId;
				
				if(claimable > 0)
				{
					item.gameObject.SetActive(true);
				}
				else
				{
					item.gameObject.SetActive(false);
				}
			}
			else if(item.name == "SpriteClaimGamepad" || item.name == tga.groupId)
			{
				// The gamepad claim hint shows only when something is claimable and a controller
				// is connected.
				if(claimable > 0 && tInput.hasController)
				{
					item.gameObject.SetActive(true);
				}
				else
				{
					item.gameObject.SetActive(false);
				}
			}
		}
		
		// finally disable it if it is hidden
		if(tga.hidden)
		{
			parent.SetActive(false);
		}
		else if(!parent.activeSelf)
		{
			parent.SetActive(true);
		}
	}
}
