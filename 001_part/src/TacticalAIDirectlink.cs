using UnityEngine;
	[System.Serializable]
public class TacticalAIDirectlink : MonoBehaviour {
    /// <summary>
    /// Holds no behaviour; only the Unity component hooks exist, and they are empty.
    /// </summary>
    public TacticalAIDirectlink() {
	}
	// Use this for initialization
	public virtual void  Start (){
	}
	
	// Update is called once per frame
	public virtual  void Update (){
	}
	
	public virtual  void Main (){}
}
