/*
 * Moves a cursor with the Horizontal and Vertical input axes. Awake picks the target: the given
 * parent or this object, replaced by its only UISprite when exactly one exists.
 */
using UnityEngine; 

public class CursorTracker : MonoBehaviour { 
	public GameObject parent;
	public UISprite spriteCursor;

	public float myX; 
	public float myY; 
	public Vector3 movement = new Vector3(); 

	void Awake()
	{
		if(parent == null)
		{
			parent = gameObject;
		}

		UISprite[] getSprites = parent.GetComponentsInChildren<UISprite>(true);

		if(getSprites.Length == 1)
		{
			spriteCursor = getSprites[0];
		}

		if(spriteCursor != null)
		{
			parent = spriteCursor.gameObject;
		}
	}
	
	void Start () { 
	} 
	
	void Update () { 
		// Scaling by deltaTime makes a full axis move one unit per second in local space.
		myX = Input.GetAxis("Horizontal") * Time.deltaTime; 
		myY = Input.GetAxis("Vertical") * Time.deltaTime;
		
		if (myX !=0 || myY !=0) { 
			movement.x = myX; 
			movement.y = myY; 
			
			parent.transform.Translate(movement); 
		}
	} 
} 
