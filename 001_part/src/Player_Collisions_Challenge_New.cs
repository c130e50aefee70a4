/*
 * Runs a timed challenge level: the player gathers items by standing in supply processor triggers,
 * then hands them in at a central processor. Each transfer takes ramTimerDelay seconds, counted on
 * the shared ramTimer. Update starts the level clock once the static startTimer flag is raised and
 * ticks it down, while OnTriggerEnter, OnTriggerStay and OnTriggerExit arm, advance and refill
 * ramTimer and drive the HUD progress bar. The level ends through MarkChallengeLevelEnd when the
 * clock runs out, or when delivered items plus current sanity reach the goal.
 * MarkChallengeLevelEnd queues ShowHudTextSleep and SetLevelEndInfo with Invoke, and
 * SetLevelEndInfo turns the delivered items into sanity and opens the end screen.
 */
using UnityEngine;


[System.Serializable]
public class Player_Collisions_Challenge_New : Player_Collisions_Base
{
    /// <summary>
    /// Raised from outside; Update reads it on the next frame and clears it at once, so one raise
    /// starts the level clock once.
    /// </summary>
    [System.NonSerialized]
    public static bool startTimer = false;
    /// <summary>
    /// Seconds left on the current transfer, shared by supply and central processors; it is
    /// refilled to ramTimerDelay whenever a transfer is armed, continued or abandoned.
    /// </summary>
    public float ramTimer=0f;
    public float ramTimerDelay=4f;
    
    /// <summary>
    /// Seconds left on the level clock; the HUD shows it cast to int, so 4.7 is displayed as 4.
    /// </summary>
    public float levelTimer=0f;
    public float levelTimerDelayStd=300.0f;
    /// <summary>
    /// Short clock used instead of levelTimerDelayStd when sanity is already 100 or more at level
    /// start.
    /// </summary>
    public float levelTimerDelayMax=5.0f;
    
    /// <summary>
    /// Gap between the sleep text and the end screen; MarkChallengeLevelEnd shows ShowHudTextSleep
    /// this many seconds before SetLevelEndInfo.
    /// </summary>
    public float hudTextDelay=2.0f;
    
    [System.NonSerialized]
    public static bool display01Active = true;
    
    [System.NonSerialized]
    public static bool CheckPoint00 = true;
    
    public bool levelRunning = false;
    
    public GameObject infoplate=null;
    
    /// <summary>
    /// Delivering this many items meets the win check in OnTriggerStay and OnTriggerExit on its
    /// own, whatever the sanity.
    /// </summary>
    [System.NonSerialized]
    public static int MAX_SUPPLY_ITEMS=8;
    
    public bool  ShowSkillLevel1Text=true;
    public bool  ShowSkillLevel2Text=true;
    
    public GameObject NavMeshAhent01;
    public GameObject NavMeshAhent02;
    public GameObject NavMeshAhent03;
    public GameObject NavMeshAhent04;
    public GameObject NavMeshAhent05;
    public GameObject NavMeshAhent06;
    
    
    public GameObject NavMeshActivationCollider01;
    public GameObject NavMeshActivationCollider02;
    public GameObject NavMeshActivationCollider03;
    public GameObject NavMeshActivationCollider04;
    
    private GameObject supplyItem=null;
    
    /// <summary>
    /// Items delivered at the central processor; each is worth 10 points toward the 100 goal in the
    /// win check and 10 sanity in SetLevelEndInfo.
    /// </summary>
    private int suppliedItemCount=0;
    /// <summary>
    /// Items taken from supply processors and not yet delivered; the central processor only works
    /// while this is above zero.
    /// </summary>
    private int carriedItemCount=0;
    
    public override void ShowHudTextSleep()
    {
    	if (inGameNGUI!=null) inGameNGUI.ShowHudText(Localizer.Get("disp.sleep"));
    }
    
    public override void Update()
    {
               
        if (startTimer==true)
        {
            startTimer=false;
            levelRunning=true;
          
            // With sanity already at 100 the clock is set to 5 seconds, the sleep text is queued
            // after 2, and the end is scheduled at 5 + 2 = 7 seconds. MarkChallengeLevelEnd clears
            // levelRunning in this same frame, so the else branch below counts the 5 seconds down
            // and calls MarkChallengeLevelEnd(0) when it passes zero.
            if (GameModel.GetInstance().GetSanity() >= 100.0f)
            {
                levelTimer = levelTimerDelayMax;
                Invoke("ShowHudTextSleep", hudTextDelay); //delay for start of sleeping text
            	MarkChallengeLevelEnd(levelTimerDelayMax+hudTextDelay);
            }
            else
            {
                // Normal play gets the standard 300-second clock.
                levelTimer = levelTimerDelayStd;
            }
            
            if (inGameNGUI!=null) inGameNGUI.UpdateTimer((int)levelTimer);
       
        }
        
        if (levelRunning)
        {
            levelTimer -= Time.deltaTime;
            // Past zero the clock is clamped so the HUD shows 0, and the end is scheduled 2 *
            // hudTextDelay = 4 seconds out, with the sleep text at 2. MarkChallengeLevelEnd clears
            // levelRunning, so this branch fires only once.
            if (levelTimer<0)
            {
                levelTimer=0;
                MarkChallengeLevelEnd(2*hudTextDelay);
            }
            
            if (inGameNGUI!=null) inGameNGUI.UpdateTimer((int)levelTimer);
        }
        else
        {
        	// Runs only when the level stopped with time left, as in the sanity-100 start; a clock
        	// already at 0 is left alone.
        	if (levelTimer > 0)
        	{
	            levelTimer -= Time.deltaTime;
	            if (levelTimer<0)
	            {
	                levelTimer=0;
	                MarkChallengeLevelEnd(0f);
	            }
	            if (inGameNGUI!=null) inGameNGUI.UpdateTimer((int)levelTimer);
            }
        }
       
    }
    public override void OnTriggerEnter(Collider collisionInfo)
    {
    	// When OnTriggerEnterBase returns true, the tag switch below is skipped.
    	if(OnTriggerEnterBase(collisionInfo)==true) return;

    	switch(collisionInfo.gameObject.tag)
    	{  	       
        case "MemoryFragment":
            // Both branches add 6 sanity and start the AI boost; a sanity reading below 6 from
            // Melrotor.GameData adds the sanity first.
            if (Melrotor.GameData.INSTANCE.GetSanity() < 6)
            {
                GameModel.GetInstance().AddSanity(6);
	            TGEventProxy.StartAIBoost();
            }
            else
            {
            	TGEventProxy.StartAIBoost();
                GameModel.GetInstance().AddSanity(6);
            }
            
            Destroy(collisionInfo.gameObject);
            if (inGameNGUI!=null) inGameNGUI.ShowHudText(Localizer.Get("disp.aiboost.enabled"));
            break;
    
   		case "ChallengeProcessorSupply":
  			// Arms a full transfer; OnTriggerStay drains it while the player stays inside.
  			ramTimer = ramTimerDelay;
   	        if (inGameNGUI!=null) inGameNGUI.StartRamProgressbar((int)(ramTimerDelay), false);
  			break;
  			
  		case "ChallengeProcessorCentral":
  			// With nothing carried the central processor only shows a hint, and ramTimer is not
  			// armed.
  			if (carriedItemCount >0)
  			{
	        	ramTimer = ramTimerDelay;
	        	if (inGameNGUI!=null) inGameNGUI.StartRamProgressbar((int)(ramTimerDelay), true);
  			}
  			else
  			{
  				if (inGameNGUI!=null) 
  				{
	  				inGameNGUI.ShowHudText(Localizer.Get("challenge.level.texts.3")); //"Please carry the data blocks to the refined aggregators to run the process."
	        		inGameNGUI.UpdateQuestInfo(Localizer.Get("challenge.level.texts.3"));
        		}
  			}
  			break;
  			
  		case "LoadNavMeshAgents01":
  			// Each activation collider wakes its agent and switches itself off so it fires once;
  			// groups 02 and 03 also wake a second agent.
  			NavMeshAhent01.SetActive(true);
  			NavMeshActivationCollider01.SetActive(false);
  			break;
  		
		case "LoadNavMeshAgents02":
			NavMeshAhent02.SetActive(true);
  			NavMeshActivationCollider02.SetActive(false);
  			NavMeshAhent05.SetActive(true);
  			break;
  		
  		case "LoadNavMeshAgents03":
			NavMeshAhent03.SetActive(true);
  			NavMeshActivationCollider03.SetActive(false);
  			NavMeshAhent06.SetActive(true);
  			break;
  		
  		case "LoadNavMeshAgents04":
			NavMeshAhent04.SetActive(true);
  			NavMeshActivationCollider04.SetActive(false);
  			break;
  			
        default:
        	TriggerNotHandled(collisionInfo);
        	break;
        }   
    } 
    
    public override void OnTriggerStay(Collider other)
    {
    	GameObject supplyItem=null;
    	
    	if (other.gameObject.tag=="ChallengeProcessorSupply")
	    {
      		// Time inside the supply trigger drains ramTimer; with ramTimerDelay 4 the item
      		// transfers after about 4 seconds of unbroken contact, since leaving refills it.
      		ramTimer -= Time.deltaTime;
      		
        	if (ramTimer <= 0)
       		{
       			supplyItem = other.gameObject;
       			// The supply object is deactivated as it is taken, and infoplate stays on while
       			// anything is carried.
       			supplyItem.SetActive(false);
       			infoplate.SetActive(true);
       			carriedItemCount++;
       			if (inGameNGUI!=null) inGameNGUI.setCodeKeyAmount(carriedItemCount);
       			
		        // stop progressbar
		        if (inGameNGUI!=null)
		        {
			        inGameNGUI.StopRamProgressbar();
			        inGameNGUI.ShowHudText(Localizer.Get("challenge.level.texts.5")); //"You carry a data block to the refined aggregators"
	        		inGameNGUI.UpdateQuestInfo(Localizer.Get("challenge.level.texts.5"));
			        inGameNGUI.activateCodeKey(null);
		        }
	        }
	    }
	    else if (other.gameObject.tag=="ChallengeProcessorCentral")
	    {
	    	if (carriedItemCount > 0)  // we only care about central imputs non-empty
	    	{
	      		// Every ramTimerDelay seconds inside this trigger moves one item from carried to
	      		// supplied.
	      		ramTimer -= Time.deltaTime;
	      		
	        	if (ramTimer <= 0)
	       		{
       				// Each delivery is followed by the win check: 8 deliveries, or deliveries * 10
       				// + sanity reaching 100. For example, 3 deliveries at sanity 70 give 30 + 70 =
       				// 100 and end the level with a 4-second delay.
       				suppliedItemCount ++;
					carriedItemCount--;
					
					if (inGameNGUI!=null)
					{
						inGameNGUI.CollectedSanityCount = suppliedItemCount;
						inGameNGUI.setCodeKeyAmount(carriedItemCount);
					}

					// Items left over rearm the timer for the next one; the last delivery hides
					// the infoplate and the HUD code key instead.
					if(carriedItemCount > 0)
					{
				   	    ramTimer = ramTimerDelay;
			        	if (inGameNGUI!=null) inGameNGUI.StartRamProgressbar((int)(ramTimerDelay), true);
					}
					else
					{
						// switch off info texture
       					infoplate.SetActive(false);
	
				        // stop progressbar
				        if (inGameNGUI!=null)
				        {
					        inGameNGUI.StopRamProgressbar();
					        inGameNGUI.ShowHudText(Localizer.Get("challenge.level.texts.7")); //"Data is processed to enhance AI, please proceed"
	        				inGameNGUI.UpdateQuestInfo(Localizer.Get("challenge.level.texts.3"));
					        inGameNGUI.deactivateCodeKey(null);
					    }
					}
					
					// check if we reached win condition
					if (suppliedItemCount >= MAX_SUPPLY_ITEMS || ((suppliedItemCount*10 + GameModel.GetInstance().GetSanity()) >= 100))
	            		MarkChallengeLevelEnd(2*hudTextDelay);
	            		
	       		}//ram timer
   			}//carrying count
	    }
    }
    
    public override void OnTriggerExit(Collider other)
    {
        // Leaving a supply trigger drops the partial transfer; ramTimer is refilled, so the next
        // visit needs the full delay again.
        if (other.gameObject.tag=="ChallengeProcessorSupply")
	    {
      		// reset time
	   	    ramTimer = ramTimerDelay;
	   	    
	        // stop progressbar
	        if (inGameNGUI!=null)
	        {
		        inGameNGUI.StopRamProgressbar();
		        inGameNGUI.ShowHudText(Localizer.Get("challenge.level.texts.9")); //"Not pushing the supply item could be harmful for your mental health."
	        		inGameNGUI.UpdateQuestInfo(Localizer.Get("challenge.level.texts.9"));
	        }
	    }
	    
	     // Leaving the central processor refills ramTimer only while items remain, then repeats
	     // the win check on every exit, so the level can also end here.
	     if (other.gameObject.tag=="ChallengeProcessorCentral")
	     {
	     	if (carriedItemCount > 0)
	     	{
		      	// reset time
			   	ramTimer = ramTimerDelay;
			   	    
		        // stop progressbar
		        if (inGameNGUI!=null)
		        {
			        inGameNGUI.StopRamProgressbar();
			        inGameNGUI.ShowHudText(Localizer.Get("challenge.level.texts.10")); //"This is where AI can be enhanced."
				    inGameNGUI.UpdateQuestInfo(Localizer.Get("challenge.level.texts.10"));
		        }
		    }        
		    
		    
		    // in case we exit deepsleep
			if (suppliedItemCount >= MAX_SUPPLY_ITEMS || ((suppliedItemCount*10 + GameModel.GetInstance().GetSanity()) >= 100))
	            MarkChallengeLevelEnd(2*hudTextDelay);
	     }
    }
    
    public override void MarkChallengeLevelEnd(float delay)
    {
		// Clears the HUD count and levelRunning, so Update's running branch stops ticking.
		if (inGameNGUI!=null) inGameNGUI.CollectedSanityCount = 0;
    	levelRunning=false;
	    // Delays shorter than hudTextDelay, such as the 0 from the expired sanity-100 clock, skip
	    // the sleep text. Otherwise it appears hudTextDelay seconds before the end screen: delay 4
	    // puts the text at 2 and SetLevelEndInfo at 4.
	    if (delay >= hudTextDelay)
	    	Invoke("ShowHudTextSleep", delay-hudTextDelay); //delay for start of sleeping text
	        	
	    Invoke("SetLevelEndInfo", delay);
    }
    
    public override void SetLevelEndInfo()
    {
    	ObjectActivation.SendPauseMessage();
    	
    	// Each delivered item is worth 10, added both to the sanity achievement and to the game
    	// model, so 3 items add 30. Zeroing the count makes a repeated call add nothing.
    	if (suppliedItemCount > 0)
    	{
    		int changedValue = (int)(10*suppliedItemCount);
        	EVDEFEN.MyGame.AchievementManager.AchievementValueInc("sanity", changedValue);
    		GameModel.GetInstance().AddSanity(changedValue);
    		suppliedItemCount = 0;
   		}
    
        base.LevelEndTexts();
        LevelEndScreen.Text00 = Localizer.Get("disp.sleep");
        LevelEndScreen.ChallengeLevelPassed = true;
        LevelEndScreen.showGUI = true;
        // Clearing startTimer keeps a raise left over from this run from restarting the clock.
        startTimer = false;
    }
    
    /// <summary>
    /// Left empty; this level's end screen is set up in SetLevelEndInfo.
    /// </summary>
    protected override void LevelEnd ()
    {   
    }
}
