/*
 * Tracks a boss mech's health, scaled by the difficulty setting in Start, and lowers it from
 * bullet triggers, area blasts, missiles, raycast weapons and stacking damage-over-time ticked in
 * Update. Every damage path subtracts from the same scaled health and resizes the health bar on x
 * to the remaining fraction. Each of these paths sets
 * ObjectActivationBossMechChilds.LoadBossMechChilds once health falls to half of the unscaled
 * maxHealth. Death runs either inline in OnTriggerEnter or through Explode. Both check and set
 * isDead, so score, the bosses achievement and HUD text are given once; both then set
 * BossLevel06Died, spawn the explosion prefab and destroy the object.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class ExplodeEnemiesLevel06BossMech01 : MonoBehaviour {
    [System.NonSerialized]
    public static InGameNGUI inGameNGUI;
    [System.NonSerialized]
    public static bool BossLevel06Died;
    // We are going to put this script on a variable number of enemies
    // but we need to make sure they all have specific components
    // on them
    public int deathScore = 750;
    public float maxHealth = 750;
    public float curHealth = 750;
    public Transform explosion;
    public AudioClip deathSound;
    public GameObject HealthBarBG;
    public GameObject HealthBar;
    public AudioClip hitSound;
    public AudioClip instantiateSound;
    /// <summary>
    /// Remaining seconds per damage-over-time stack. OnDOTHit and Update both loop only to Length -
    /// 1, so just the first nine slots are ever filled or ticked.
    /// </summary>
    public float[] DOTTimer = new float[10];
    /// <summary>
    /// Count of slots still ticking; Update does its damage loop only while this is above zero.
    /// </summary>
    public int DOTStack = 0;
    /// <summary>
    /// Damage per stack, overwritten by every OnDOTHit; each live slot drains 5 times this per
    /// second.
    /// </summary>
    public float DOTDamage = 0;
    public bool isDead = false;
    /// <summary>
    /// Health after the difficulty multiplier; every damage path and the health bar ratio use these
    /// two values rather than maxHealth and curHealth.
    /// </summary>
    private float difMaxHealth;
    private float difCurHealth;

    public virtual void Start()
    {
        HealthBarBG.SetActive(false);

        // Difficulty levels start at 1, so level 1 reads multiplier index 0; with maxHealth 750
        // and a multiplier of 2, the scaled maximum is 1500.
        difMaxHealth = maxHealth * EVDEFEN.GameConstants.EnemyHealthDifficultyMultipliers[GameModel.GetInstance().GetDifficultyLevel() - 1];
        difCurHealth = curHealth * EVDEFEN.GameConstants.EnemyHealthDifficultyMultipliers[GameModel.GetInstance().GetDifficultyLevel() - 1];
    }

    public virtual void Update()
    {

        if (DOTStack > 0)
        {
            for (int i = 0; i < DOTTimer.Length - 1; i++)
            {

                if (DOTTimer[i] > 0)
                {
                // Each slot with time left deals its own tick, so two live stacks at damage 4
                // remove 5 × 4 × 2 = 40 health per second.
                AddjustCurrentHealth(-5 * DOTDamage * Time.deltaTime);

                HealthBarBG.SetActive (true);
                HealthBar.SetActive (true);
                Vector3 tmpScale1 = HealthBar.transform.localScale;
                // The bar width is the remaining fraction: 750 of 1500 scales x to 0.5.
                tmpScale1.x = difCurHealth / difMaxHealth;
                HealthBar.transform.localScale = tmpScale1;

                if (difCurHealth <= 0)
                {
                    // Resetting the stack stops ticks in later frames; Explode itself does nothing
                    // if the boss has already died.
                    DOTTimer = new float[10];
                    DOTStack = 0;
                    DOTDamage = 0;
                    Explode ();
                }


                    else if(difCurHealth <= maxHealth / 2)
                    {
                        // Half health is judged against the unscaled maxHealth: with 750 and a
                        // multiplier of 2, the children load once scaled health reaches 375 of
                        // 1500.
                        ObjectActivationBossMechChilds.LoadBossMechChilds = true;
                    }

                    // The slot counts down after its tick. At zero the stack drops by one, and
                    // OnDOTHit can reuse the slot.
                    DOTTimer[i] -=  Time.deltaTime;

                    if(DOTTimer[i] <= 0)
                    {
                        DOTStack += -1;
                    }
                }
            }
        }

    }

    public virtual void AddjustCurrentHealth(float adj)
    {
        // Negative values deal damage. Only the scaled health changes here; the caller redraws the
        // bar and checks for death.
        difCurHealth += adj;
    }
    

    public virtual void OnTriggerEnter(Collider hit)
    {

	// The tag selects the damage amount from GameModel; any other tag subtracts nothing but still
	// runs the bar update and death check below.
	if(hit.gameObject.tag == "Bullet")
    	{
        	difCurHealth -= GameModel.GetInstance().GetBulletDamage();
    	}
	if(hit.gameObject.tag == "MiniGunBullet")
    	{
        	difCurHealth -= GameModel.GetInstance().GetMiniGunBulletDamage();
    	}
	if(hit.gameObject.tag == "StickyBullet")
    	{
        	difCurHealth -= GameModel.GetInstance().GetStickyBulletDamage();
    	}
	if(hit.gameObject.tag == "RailGunBullet")
    	{
        	difCurHealth -= GameModel.GetInstance().GetStickyBulletDamage();
    	}
	if(hit.gameObject.tag == "HealthBullet")
    	{
        	difCurHealth -= GameModel.GetInstance().GetHealthBulletDamage();
    	}

        HealthBarBG.SetActive (true);


        
        Vector3 tmpScale2 = HealthBar.transform.localScale;
        tmpScale2.x = difCurHealth / difMaxHealth;
        HealthBar.transform.localScale = tmpScale2;

        // The lethal trigger pays the same rewards as Explode inline and also destroys the
        // projectile; setting isDead first keeps a later Explode call from paying again.
        if(difCurHealth <= 0 && !HealthAmountCounting.GameOver && !isDead)
        {
            isDead = true;
	        MusicManager.PlayClipAtPoint(deathSound, transform.position);
            GameModel.GetInstance().AddScore(deathScore);
            if(Melrotor.GameData.INSTANCE.IsLevelUp)
                LevelUpTexts.ShowPlayerLevelUpHudText(inGameNGUI, transform);
            EVDEFEN.MyGame.AchievementManager.AchievementValueInc("bosses", 1);
            if (inGameNGUI != null)
                inGameNGUI.ShowHudText(Localizer.Get("disp.points2", InGameNGUI.plusNumber(deathScore)));
            BossLevel06Died = true;
            Destroy(hit.gameObject);
            Transform myInstance = (Transform)Instantiate(explosion, transform.gameObject.transform.position, Quaternion.identity);
            ObjectActivationBossMechChilds.LoadBossMechChilds = true;
            Destroy(gameObject);
            
        }


	    // Destroy only takes effect after the current frame, so these checks still run after a
	    // lethal hit.
	    if(hit.gameObject.tag == "Bullet")
        {
            // A hit sound plays only while enough health remains, 11 for Bullet and 20 for
            // HealthBullet, so a killing blow plays just the death sound.
            if(difCurHealth >= 11)
            {
            MusicManager.PlayClipAtPoint(hitSound, transform.position);
            }
        }
        if(hit.gameObject.tag == "HealthBullet")
        {
            if(difCurHealth >= 20)
            {
            MusicManager.PlayClipAtPoint(hitSound, transform.position);
            }
        }
        
        
        if(hit.gameObject.tag == "Bullet")
        {
            if(difCurHealth <= maxHealth / 2)
            {
                ObjectActivationBossMechChilds.LoadBossMechChilds = true;
            }
        }
        if(hit.gameObject.tag == "MiniGunBullet")
        {
            if(difCurHealth <= maxHealth / 2)
            {
                ObjectActivationBossMechChilds.LoadBossMechChilds = true;
            }
        }
        if(hit.gameObject.tag == "StickyBullet")
        {
            if(difCurHealth <= maxHealth / 2)
            {
                ObjectActivationBossMechChilds.LoadBossMechChilds = true;
            }
        }
        if(hit.gameObject.tag == "RailGunBullet")
        {
            if(difCurHealth <= maxHealth / 2)
            {
                ObjectActivationBossMechChilds.LoadBossMechChilds = true;
            }
        }
        if(hit.gameObject.tag == "HealthBullet")
        {
            if(difCurHealth <= maxHealth / 2)
            {
                ObjectActivationBossMechChilds.LoadBossMechChilds = true;
            }
        }
    }

    /// <summary>
    /// The area-blast kill adds the thunder achievement, then hands off to Explode for the rewards.
    /// </summary>
    public virtual void OnDetonatorForceHitRange(int damage)
    {
        difCurHealth -= damage;
        HealthBarBG.SetActive(true);
        HealthBar.SetActive(true);
        Vector3 tmpScale3 = HealthBar.transform.localScale;
        tmpScale3.x = difCurHealth / difMaxHealth;
        HealthBar.transform.localScale = tmpScale3;


        if(difCurHealth <= maxHealth / 2)
        {
            ObjectActivationBossMechChilds.LoadBossMechChilds = true;
        }
        if (difCurHealth <= 0 && !HealthAmountCounting.GameOver)
        {
            EVDEFEN.MyGame.AchievementManager.AchievementValueInc("thunder", 1);
            Explode();
        }
    }

    public virtual void OnMissileHitRange(int damage)
    {
        difCurHealth -= damage;
        HealthBarBG.SetActive(true);
        HealthBar.SetActive(true);
        Vector3 tmpScale4 = HealthBar.transform.localScale;
        tmpScale4.x = difCurHealth / difMaxHealth;
        HealthBar.transform.localScale = tmpScale4;


        if(difCurHealth <= maxHealth / 2)
        {
            ObjectActivationBossMechChilds.LoadBossMechChilds = true;
        }


        if (difCurHealth <= 0 && !HealthAmountCounting.GameOver)
        {
           Explode();
        }
    }
    
    public virtual void OnRaycastWeaponHit(int damage)
    {
        // Notifies this object and its children of the hit; DontRequireReceiver avoids an error
        // when no script handles SetBeenHit.
        gameObject.BroadcastMessage ("SetBeenHit", true, SendMessageOptions.DontRequireReceiver);
        difCurHealth -= damage;
        HealthBarBG.SetActive(true);
        HealthBar.SetActive(true);
        Vector3 tmpScale5 = HealthBar.transform.localScale;
        tmpScale5.x = difCurHealth / difMaxHealth;
        HealthBar.transform.localScale = tmpScale5;

        if (difCurHealth <= maxHealth / 2)
        {
            ObjectActivationBossMechChilds.LoadBossMechChilds = true;
        }

        if (difCurHealth <= 0 && !HealthAmountCounting.GameOver)
        {
            Explode();
        }
    }

    public virtual void OnDOTHit(int damage)
    {
        // The first free slot is filled with 5 seconds, so each hit adds one to the stack.
        for (int i = 0; i < DOTTimer.Length - 1; i++)
        {

            // A slot at zero or below counts as free; if all nine checked slots are busy, the hit
            // is dropped.
            if (DOTTimer[i] <= 0)
            {
                DOTTimer[i] += 5f;
                DOTStack += 1;
                // Replacing DOTDamage changes the rate of every running stack, not just the new
                // one.
                DOTDamage = damage;
                break;
            }
        }

    }
    
    public virtual void Explode()
    {
        // Explode can be reached from Update and from the blast, missile and raycast handlers in
        // one frame; this check makes every call after the first do nothing.
        if(!isDead)
        {
            isDead = true;
            // Setting the children flag here also covers a boss killed outright from above half
            // health.
            ObjectActivationBossMechChilds.LoadBossMechChilds = true;
            GameModel.GetInstance().AddScore(deathScore);
            if(Melrotor.GameData.INSTANCE.IsLevelUp)
                LevelUpTexts.ShowPlayerLevelUpHudText(inGameNGUI, transform);
            EVDEFEN.MyGame.AchievementManager.AchievementValueInc("bosses", 1);
            if (inGameNGUI != null)
                inGameNGUI.ShowHudText(Localizer.Get("disp.points2", InGameNGUI.plusNumber(deathScore)));
            BossLevel06Died = true;
            MusicManager.PlayClipAtPoint(deathSound, transform.position);
            Transform myInstance = (Transform)Instantiate(explosion, transform.gameObject.transform.position, Quaternion.identity);
            Destroy (gameObject); 
        }

    }
}
