/*
 * Runs an enemy that patrols random waypoints on a NavMeshAgent, then chases and holds off from
 * the player. Each frame, Update does nothing while paused or while a freeze timer runs down.
 * Otherwise it raycasts for line of sight and dispatches on state: Idle counts down, Patrol and
 * Chase both go through Walk (which picks the target through CheckTarget), and Attack holds
 * position and turns toward the target. State also changes from bullet collisions, SetBeenHit and
 * Look's sight cone, and pause and resume messages stop or restart the agent by swapping its
 * acceleration.
 */
using UnityEngine;

[System.Serializable]
public class NavMeshWaypoints : MonoBehaviour
{
    public AIState state;
    public GameObject[] waypoints;
    /// <summary>
    /// Index into waypoints; every random pick uses an exclusive upper bound of Length, so it stays
    /// in 0..Length-1.
    /// </summary>
    public int currentWP = 0;

    public float idleTime = 10.0f;
    /// <summary>
    /// Counts down in Idle; each switch into Idle resets it to idleTime first.
    /// </summary>
    public float idleTimer;

    public float seeRange = 200.0f;
    public float sightAngle = 30.0f;

    /// <summary>
    /// Distance to the target waypoint below which Walk treats it as reached.
    /// </summary>
    public float patrolAccuracy = 5.0f;
    /// <summary>
    /// Chance, rolled on each arrival, of resting instead of walking on: 0.1 rests on roughly one
    /// arrival in ten.
    /// </summary>
    public float idlePossibility = 0.1f;

    /// <summary>
    /// Used both as the stopping distance while attacking and as the length of the sight ray, so a
    /// value of 0 turns visual contact off entirely.
    /// </summary>
    public float keepDistance = 150.0f;

    /// <summary>
    /// Multiplied by deltaTime to give the Slerp fraction: 20 at 60 fps turns about a third of the
    /// remaining angle per frame.
    /// </summary>
    public int rotationSpeed = 20;

    /// <summary>
    /// Added to the y of the aim point for both the sight ray and the rotation.
    /// </summary>
    public float heightOffset = 0.0f;

    public NavMeshAgent agent = null;
    public GameObject player = null;

    public Transform target = null;

    public bool paused = false;
    public bool canWalk = false;
    public bool visualContact = false;

    public float FreezeTimer;
    /// <summary>
    /// Makes the game-over stop run only once; state is left unchanged, so later frames still run
    /// the state machine.
    /// </summary>
    public bool stoppedOnFreeze = false;

    public float accelerationOnStop = 100.0f;
    /// <summary>
    /// Captured from the agent in Start so that OnResumeGame can undo the high acceleration
    /// StopAgent sets.
    /// </summary>
    public float accelerationOnResume = 0.0f;

	public Vector3	visualDirection = Vector3.zero;
	
	/// <summary>
	/// While null, Die returns at once and the agent stays in Die.
	/// </summary>
	private string deathAnimName = null;

	public virtual void Start() {
		agent = GetComponent<NavMeshAgent>();
		player=GameObject.FindWithTag("Player");
		state = AIState.Patrol;
		
		if (agent != null) accelerationOnResume = agent.acceleration;
		
		currentWP = Random.Range(0,waypoints.Length);
		// Without a WalkForward clip, Walk returns at once, so Patrol and Chase do nothing.
		if (animation["WalkForward"] != null) canWalk = true;
		// With state Patrol this targets the chosen waypoint, or falls back to Chase when there
		// are none.
		CheckTarget();
	}
	
	public virtual void Update () 
	{
		if (!paused)
		{
			if (HealthAmountCounting.GameOver && agent != null && !stoppedOnFreeze) 
			{
				stoppedOnFreeze = true;
				idleTimer = idleTime;
				Idle();
				StopAgent();
			}
		
			// While frozen the state machine is skipped; when the timer drops below zero,
			// OnResumeGame is broadcast to this object and its children to restart the agent.
			if (FreezeTimer > 0.0f) 
			{
				FreezeTimer -= Time.deltaTime;
				if (FreezeTimer < 0.0f) 
				{
					gameObject.BroadcastMessage( "OnResumeGame", SendMessageOptions.DontRequireReceiver );
					FreezeTimer = 0.0f;
				}
			} 
			else 
			{
				// Computed before dispatch so that Walk and Attack read this frame's contact.
				CalculateVisualContact();
			
				switch( state )
				{
					case AIState.Idle:
						Idle();
						break;

					case AIState.Patrol:
						Walk();
						break;

					case AIState.Chase:
						Walk();
						break;

					case AIState.Attack:
						Attack();
						break;

					// Die switches to Dying, which has no case here, so the death animation starts
					// once and the agent then stops acting.
					case AIState.Die:
						Die();
						break;
				}
			}
		}
	}
	
	/// <summary>
	/// Besides stopping the agent, setting paused makes Update skip everything until OnResumeGame
	/// clears it.
	/// </summary>
	public virtual void OnPauseGame()
	{
		StopAgent();
		paused = true;
		animation.Stop();
	}
	
	public virtual void OnResumeGame()
	{
		paused = false;
		if (agent != null) 
		{
			agent.acceleration = accelerationOnResume;
			agent.Resume();
		}
	}

	/// <summary>
	/// Raising the acceleration and zeroing the velocity make the agent halt at once rather than
	/// coast.
	/// </summary>
	public virtual void StopAgent()
	{
		if (agent != null) 
		{
			agent.acceleration = accelerationOnStop;
			agent.Stop();
			agent.velocity = Vector3.zero;
		}
	}

	public virtual void OnNitrogenBlastHitRange(float freezeTime)
	{
		// Overwrites any freeze still running instead of adding to it.
		FreezeTimer = freezeTime;
	}

	public virtual void OnCollisionEnter (Collision theObject)
	{
		// Only a patrolling agent reacts, matching exact GameObject names, and idleTimer and the
		// target are left for the next Walk.
		if (state == AIState.Patrol)
			if (theObject.gameObject.name == "Bullet" || theObject.gameObject.name == "Bullet2" || theObject.gameObject.name == "MinigunBullet" || theObject.gameObject.name == "StickyBullet" || theObject.gameObject.name == "RailGunBullet" || theObject.gameObject.name == "HealthBullet")
				state = AIState.Chase;
	}

	public virtual void SetBeenHit(bool isHit) 
	{
		// Never moves an agent already chasing or attacking back to Chase.
		if (isHit && state != AIState.Chase && state != AIState.Attack) SetAIState(AIState.Chase);
	}

	public virtual void SetAIState(AIState newState) 
	{
		state = newState;
	}

	public virtual void SetDeathAnimName(string deathAnimName) 
	{
		this.deathAnimName = deathAnimName;
	}

	/// <summary>
	/// Picks the target through a fallback chain: Patrol with no waypoints becomes Chase, Chase
	/// without a player uses a waypoint or else goes Idle, and Attack without a player goes Idle.
	/// Idle leaves the target as it was.
	/// </summary>
	public virtual void CheckTarget()
	{
		switch( state )
		{
			case AIState.Idle:
				return;

			case AIState.Patrol:
				if (waypoints.Length > 0) target = waypoints[currentWP].transform;
				else
				{
					state = AIState.Chase;
					idleTimer = idleTime;
				}
				break;

			case AIState.Chase:
				if(player)
				{
					target = player.transform;
				}
				else 
				{
					if (waypoints.Length > 0) target = waypoints[currentWP].transform;
					else
					{
						state = AIState.Idle;
						idleTimer = idleTime;
					}
				}
				break;
			
			case AIState.Attack:
				if(player)
				{
					target = player.transform;
				}
				else 
				{
					state = AIState.Idle;
					idleTimer = idleTime;
				}
				break;
		}
	}

	/// <summary>
	/// Switches to Attack only when the player is within seeRange, less than sightAngle degrees off
	/// forward, and less than 40 units higher; no raycast is done here.
	/// </summary>
	public virtual void Look ()
	{
		Vector3 targetRotation = player.transform.position - transform.position;
		float angle = Vector3.Angle(targetRotation, transform.forward);
		
		if (Vector3.Distance(transform.position, player.transform.position) >= seeRange ||
		 	 angle >= sightAngle ||
		 	 targetRotation.y >= 40.0f) return;
		
		state = AIState.Attack;
	}
	
	public virtual void Idle()
	{
		idleTimer -= Time.deltaTime;
		animation.CrossFade("idle");
		
		// Look runs on every idle frame, but if the timer has also run out, the Patrol assignment
		// below overrides an Attack it set.
		Look();

		if (idleTimer >= 0.0f) return;
		
		currentWP = Random.Range(0,waypoints.Length);
		state = AIState.Patrol;
	}
	
	public virtual void Walk() 
	{
		if (!canWalk) return;
		
		// Runs first so that the target matches the current state before the agent is steered.
		CheckTarget();
		
		if (agent != null) agent.SetDestination(target.position);
		animation.CrossFade("WalkForward");

		Look();
		
		Vector3 dirToTapos = target.position - transform.position;
		float targetDist = dirToTapos.magnitude;

		if (state == AIState.Patrol && targetDist < patrolAccuracy) 
		{
			if (Random.Range(0.0f, 1.0f) < idlePossibility) 
			{
				state = AIState.Idle;
				idleTimer = idleTime;
			}
			
			// A new waypoint is drawn even when switching to Idle, and it may be the same index
			// again.
			currentWP = Random.Range(0,waypoints.Length);
		} 
		
		if (state == AIState.Chase && visualContact) 
		{
			// The agent now stops keepDistance short of the player instead of walking into it.
			if (agent != null) agent.stoppingDistance = keepDistance;
			state = AIState.Attack;
		}
	}
	
	public virtual void Attack() 
	{
		if (visualContact) 
		{
			if (agent != null) 
			{
				agent.stoppingDistance = keepDistance;
				agent.Stop();
			}
			
			RotateTowardsTarget();
			animation.CrossFade("idle");
		} 
		else 
		{
			// Losing sight clears the stopping distance, so the chase closes in fully until
			// contact returns.
			target = player.transform;
			
			if (agent != null) agent.stoppingDistance = 0;
			state = AIState.Chase;
		}
	}

	public virtual void Die() 
	{
		if (deathAnimName == null)
			return;
		
		state = AIState.Dying;
		animation.CrossFade( deathAnimName );
	}

	public virtual void RotateTowardsTarget()
	{
		// Aims at the target raised by heightOffset.
		Vector3 targetPos = target.position + new Vector3(0, heightOffset, 0);
		Quaternion targetRotation = Quaternion.LookRotation(targetPos - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, rotationSpeed * Time.deltaTime);
	}
	
	public virtual void CalculateVisualContact() 
	{
		// With keepDistance 0 the ray would have no length, so contact is simply cleared.
		if (keepDistance == 0) {
			visualDirection = Vector3.zero;
			visualContact = false;
			return;
		
		}

		RaycastHit hit;
		visualDirection = player.transform.position + new Vector3(0, heightOffset, 0) - transform.position;
		if (visualDirection == Vector3.zero) visualContact = false;
		else if(Physics.Raycast(transform.position, visualDirection, out hit, keepDistance)) 
		{
			// Contact needs the first collider along the ray, within keepDistance, to be tagged
			// Player; any blocker in between breaks it.
			if (hit.collider.gameObject.tag == "Player") visualContact = true;
			else visualContact = false;
		} 
		else visualContact = false;
	}
	
}
