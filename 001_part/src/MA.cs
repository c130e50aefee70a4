/*
 * Chooses the character's animation and movement sound each frame from the move joystick, and
 * raises QuickGuide01On or QuickGuide02On while drifting left or right. Start fetches the joystick
 * from JoystickProxy and registers this component with HealthAmountCounting, so JoystickProxy must
 * have created its joystick first. OnPauseGame stops animation and audio every frame until
 * OnResumeGame. The exception is after ForceIdle, which keeps the idle animation running through
 * the pause until resume clears the flag.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class MA : MonoBehaviour {
    [System.NonSerialized]
    public static bool QuickGuide01On = false;
    [System.NonSerialized]
	public static bool QuickGuide02On = false;
	public AudioClip walkSound;
	public AudioClip driftLeftSound;
	public AudioClip driftRightSound;
	public AudioClip driftBackLeftSound;
	public AudioClip driftBackRightSound;
	public AudioClip walkBackwardSound;
	public AudioClip idleSound;
	public float walkDelayTime = 0.2f;
	public float driftDelayTime = 0.2f;
	bool paused = false;
	bool forceIdle = false;
	float NextClipPlayTime = 0;
	AudioClip NextClip = null;
	AbstractJoystick moveJoystick = null;
	public virtual void Start() {
		moveJoystick = JoystickProxy.GetJoystick();

        HealthAmountCounting.mechAnimator = this;
	}
    
	// Update is called once per frame
	public virtual void Update () {
        if (paused) {
			if(!forceIdle) {
				animation.Stop();
				audio.Stop();
			}
			return;
		}
		
		float h_movement = moveJoystick.GetX();	
		float v_movement = moveJoystick.GetY();
		float strafe_Movement = moveJoystick.GetStrafe();
		
		// Standing still plays idle with no sound and clears both guide flags; the two walk
		// branches below leave the flags untouched.
		if(v_movement==0 && strafe_Movement==0) {
			animation.CrossFade("idle");
			QuickGuide02On = false;
			QuickGuide01On = false;	
		}
		else {
            // Branches are tried in order and the first match wins. With v=-0.5, h=0.9 and
            // strafe=0, both walks fail on h and the forward drifts need v>0.2 or a nonzero
            // strafe, so DriftBackRight matches.
            if (v_movement > 0.2f && h_movement < 0.7f && h_movement > -0.7f && strafe_Movement < 0.1f &&
                strafe_Movement > -0.1f) {
				animation.CrossFade("Walk");
				NextClip = walkSound;
			}
			else
            if (v_movement < 0 && h_movement < 0.7f && h_movement > -0.7f && strafe_Movement < 0.1f && strafe_Movement > -0.1f) {
				animation.CrossFade("WalkBackward");
				NextClip = walkBackwardSound;					
			}
			else
			// RIGHT And LEFT
            if ((v_movement > 0.2f && h_movement > 0 && strafe_Movement >= 0 || (strafe_Movement > 0 && v_movement >= 0))) {
				animation.CrossFade("DriftRight");
				QuickGuide02On = true;
				QuickGuide01On = false;
				NextClip = driftRightSound;
			}
			else
            if ((v_movement > 0.2f && h_movement < 0 && strafe_Movement <= 0 || strafe_Movement < 0 && v_movement >= 0)) {
				animation.CrossFade("DriftLeft");
				QuickGuide01On = true;
				QuickGuide02On = false;
				NextClip = driftLeftSound;
			}
			else
            if ((v_movement < 0.1f && h_movement > 0 && strafe_Movement >= 0 ||  strafe_Movement > 0)) {
				animation.CrossFade("DriftBackRight");
				QuickGuide02On = true;
				QuickGuide01On = false;
				NextClip = driftBackRightSound;
			}else
            if ((v_movement < 0.1f && h_movement < 0 && strafe_Movement <= 0 || strafe_Movement < 0)) {
				animation.CrossFade("DriftBackLeft");
				QuickGuide01On = true;
				QuickGuide02On = false;
				NextClip = driftBackLeftSound;
			}
			else {
				animation.CrossFade("idle");
				NextClip = idleSound;
			}
			
			
			// A clip plays only once the previous gap has passed; otherwise it is dropped, since
			// NextClip is cleared every frame. A 0.5 s walk clip with walkDelayTime 0.2 blocks the
			// next sound for 0.7 s.
			if(NextClip!=null) {
				if(Time.time > NextClipPlayTime) {
					if (audio.isPlaying) audio.Stop();
					MusicManager.PlayOneShot(audio,NextClip);
				    if(NextClip == walkSound || NextClip==walkBackwardSound)
						NextClipPlayTime = Time.time + NextClip.length+walkDelayTime;
				    else
						NextClipPlayTime = Time.time + NextClip.length+driftDelayTime;
				}
				NextClip = null;
			}
		}
	}
	public virtual void ForceIdle() {
		forceIdle = true;
		animation.CrossFade("idle");
	}
    public virtual void OnPauseGame() {
        paused = true;
	}
    public virtual void OnResumeGame() {
        paused = false;
		forceIdle = false;
	}
}
