// Stand-in for HUDText (outside Unity library, NGUI add-on): floating hit text. Add records an entry
// that stays for its duration; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
	public class Entry
	{
		public string text;
		public float stay;
		public float time;
	}

	/// <summary>The texts shown now; an entry leaves once its stay time has passed.</summary>
	public List<Entry> entries = new List<Entry>();

	public void Add(object text, Color color, float stayDuration)
	{
		entries.Add(new Entry { text = text == null ? string.Empty : text.ToString(), stay = stayDuration, time = Time.time });
	}

	void Update()
	{
		entries.RemoveAll(e => Time.time > e.time + e.stay);
	}
}
