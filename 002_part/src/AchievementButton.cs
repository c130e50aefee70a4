/*
 * Controls one achievement grid entry. When the UI selects it, it reports itself to the mediator.
 * Only while a controller is connected does it also highlight its label, show the gamepad claim
 * sprite and re-centre the list through UICenterOnClick. Deselection restores the label colour and
 * hides the sprite. OnClickClaim passes a claim press on to the entry's claim button.
 */
using UnityEngine;

public class AchievementButton : MonoBehaviour
{
	public GameObject HighlightedItem;
	public GameObject ClaimedItem;
	
	public AchievementMediator mediator;
	public UICenterOnClick centerer;
	public UILabel highlightedLabel;
	
	public UISprite spriteClaimGamepad;
	public UIButton claimedButton;
	
	public Color originalColor;
	public Color highlightColor = Color.yellow;
	
	void Awake()
	{
		centerer = gameObject.GetComponent<UICenterOnClick>();
		highlightedLabel = HighlightedItem.GetComponent<UILabel>();
		claimedButton = ClaimedItem.GetComponent<UIButton>();

		// Inactive children are searched too, so the gamepad sprite is found even while hidden; it
		// starts hidden and is shown only on a controller selection.
		foreach(UISprite sprite in ClaimedItem.GetComponentsInChildren<UISprite>(true))
		{
			if(sprite.name == "SpriteClaimGamepad")
			{
				spriteClaimGamepad = sprite;
				if(spriteClaimGamepad.gameObject.activeSelf)
				{
					spriteClaimGamepad.gameObject.SetActive(false);
				}
				break;
			}
		}
	}
	
	void OnEnable()
	{
		// reset to no selection
		OnSelect(false);
	}

	void OnSelect (bool selected)
	{
		if (selected) 
		{
			if(mediator != null)
			{
				mediator.childSelected(gameObject);
				if(tInput.hasController)
				{
					if(highlightedLabel != null)
					{
						// The colour is saved only when it differs from the highlight, so
						// selecting twice cannot overwrite the original colour with the highlight.
						if(highlightedLabel.color != highlightColor)
							originalColor = highlightedLabel.color;
						
						highlightedLabel.color = highlightColor;
					}

					if(spriteClaimGamepad != null)
					{
						spriteClaimGamepad.gameObject.SetActive(true);
					}

					if(centerer != null)
					{
						centerer.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
					}
				}
			}
		} 
		else 
		{
			if(mediator != null && tInput.hasController)
			{
				if(highlightedLabel != null && highlightedLabel.color == highlightColor)
				{
					highlightedLabel.color = originalColor;
				}

				if(spriteClaimGamepad != null)
				{
					spriteClaimGamepad.gameObject.SetActive(false);
				}
			}
		}
	}

	public void OnClickClaim()
	{
		// The press is forwarded only while the claim item is active; RequireReceiver makes Unity
		// log an error if the button has no OnClick handler.
		if(ClaimedItem.activeSelf && claimedButton != null)
		{
			claimedButton.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
		}
	}
}
