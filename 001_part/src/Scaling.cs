/*
 * Holds the 960x640 design resolution that GUI code divides the real screen size by to get scale
 * factors, plus instance scale fields that start at 1 and sizes that start at 960x640.
 */
using UnityEngine;

[System.Serializable]
public class Scaling : MonoBehaviour {
	[System.NonSerialized]
	public static float originalWidth  = 960;  // design target width
	[System.NonSerialized]
	public static float originalHeight = 640;  // design target height
	
	public float xscale;
	public float yscale;
	public int calculatedWidth;
	public int calculatedHeight;
	
	public Scaling() {
		xscale = 1f;
		yscale = 1f;
		calculatedWidth = 960;
		calculatedHeight = 640;
	}
	
	public void Main() {}
}
