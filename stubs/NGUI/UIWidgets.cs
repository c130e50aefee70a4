// Stand-in for NGUI (outside Unity library): widgets and interaction components (UIWidget, UILabel,
// UISprite, UISlider, UIButton, UIPopupList, UIGrid, UIKeyNavigation, UICenterOnClick, UIDragObject,
// TweenScale, TweenColor). They keep their state on the engine stand-in; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	/// <summary>Nothing is laid out and nothing reads an anchor back, so none is kept.</summary>
	public class AnchorPoint
	{
		public void Set(float relative, float absolute) { }
	}

	public Color color = Color.white;
	public AnchorPoint topAnchor = new AnchorPoint();
	public AnchorPoint bottomAnchor = new AnchorPoint();
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public string spriteName;
	public float fillAmount = 1f;
}

public class UISlider : MonoBehaviour
{
	/// <summary>More than one step snaps the value to the nearest step.</summary>
	public int numberOfSteps;
	float mValue = 1f;

	public float value
	{
		get
		{
			if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return mValue;
		}
		set { mValue = Mathf.Clamp01(value); }
	}
}

/// <summary>
/// A click (Click, or an "OnClick" message) runs the onClick delegates while the button is enabled,
/// with UIButton.current set to this button.
/// </summary>
public class UIButton : MonoBehaviour
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	public Color hover = Color.white;
	public Color defaultColor = Color.white;
	public string hoverSprite;
	public float duration = 0.2f;
	bool mEnabled = true;

	public bool isEnabled { get { return enabled && mEnabled; } set { mEnabled = value; } }

	/// <summary>Clicks the button as a touch would: every component of its object gets "OnClick".</summary>
	public void Click()
	{
		if (gameObject.activeInHierarchy) gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	public void OnClick()
	{
		if (!isEnabled) return;
		UIButton previous = current;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = previous; }
	}

	public void ResetDefaultColor()
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.color = defaultColor;
	}
}

/// <summary>Setting value (to a different one) runs onChange with UIPopupList.current set to this list.</summary>
public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string mValue;

	public string value
	{
		get { return mValue; }
		set
		{
			if (mValue == value) return;
			mValue = value;
			UIPopupList previous = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = previous; }
		}
	}
}

/// <summary>Reposition lays the active children out in one column, sorted by name.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellHeight = 200f;

	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (child.gameObject.activeSelf) list.Add(child);
		}
		list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		for (int i = 0; i < list.Count; i++) list[i].localPosition = new Vector3(0f, -i * cellHeight, 0f);
	}
}

public class UIKeyNavigation : MonoBehaviour
{
	public bool startsSelected;
}

/// <summary>Nothing is laid out, so a click has no list to center.</summary>
public class UICenterOnClick : MonoBehaviour
{
}

/// <summary>Drag settings only: nothing sends a drag here.</summary>
public class UIDragObject : MonoBehaviour
{
	public enum DragEffect { None, MomentumAndSpring = 2 }

	public Transform target;
	public bool restrictWithinPanel;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
}

/// <summary>While enabled, a tween goes from "from" to "to" and back over duration seconds.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float mTime;

	protected void Update()
	{
		mTime += Time.deltaTime;
		Apply(Mathf.PingPong(mTime / (duration > 0f ? duration : 1f), 1f));
	}

	protected abstract void Apply(float factor);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Apply(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void Apply(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.color = Color.Lerp(from, to, factor);
	}
}
