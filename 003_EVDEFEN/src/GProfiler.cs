/*
 * Keeps a single static instance, destroying later duplicate components, and clears it on destroy;
 * Start then destroys the whole game object.
 */
using UnityEngine;

public class GProfiler : MonoBehaviour {
	public static GProfiler Instance;
	public UILabel traceLabel;	
	
	//FPS
	public int currentFps;
	public float updateInterval = 0.5f;
	
	// Use this for initialization
	void Awake () {
		if(Instance!=null){
			Destroy(this);
		}else{
			Instance = this;
		}
	}
	void OnDestroy(){
		if(Instance==this){
			Instance = null;
		}
	}

	void Start () {
		Destroy(gameObject);
	}
	
}
