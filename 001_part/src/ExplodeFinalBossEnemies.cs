/*
 * Manages a final-boss enemy's health, scaled by difficulty in Start, and lowers it from bullet
 * triggers, area blasts, missiles, raycast weapons and damage-over-time stacks ticked in Update.
 * Each damage path resizes the health bar to the remaining fraction and calls Explode when health
 * reaches zero. Explode is guarded by isDead and pays score, HUD text, a fixed scrap bonus and an
 * optional sharing event. It then sets the static BossChild01Died flag, spawns the explosion
 * prefab and destroys the object.
 */
using UnityEngine;

[System.Serializable]
public class ExplodeFinalBossEnemies : MonoBehaviour {
    [System.NonSerialized]
    public static InGameNGUI inGameNGUI;
    [System.NonSerialized]
    public static bool BossChild01Died;
    public int deathScore = 750;
    public float maxHealth = 750;
    public float curHealth = 750;
    public Transform explosion;
    public AudioClip deathSound;
    public AudioClip hitSound;
    public GameObject HealthBarBG;
    public GameObject HealthBar;
    /// <summary>
    /// Left at NO_MASK_VALUE, Explode skips the sharing call.
    /// </summary>
    public Melrotor.MaskValue bossMaskValue = Melrotor.MaskValue.NO_MASK_VALUE;
    public bool isDead = false;
    /// <summary>
    /// Remaining seconds per damage-over-time stack; the loops stop at Length - 1, so only nine
    /// slots are used.
    /// </summary>
    public float[] DOTTimer = new float[10];
    public int DOTStack = 0;
    public float DOTDamage = 0;
    private float difMaxHealth;
    private float difCurHealth;

    public virtual void Start()
    {
        HealthBarBG.SetActive(false);

        // Difficulty levels start at 1, hence the minus one; maxHealth 750 with a multiplier of 2
        // gives 1500 scaled health.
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
                    // Every live slot deals its own tick, so three stacks at damage 2 remove 5 × 2
                    // × 3 = 30 health per second.
                    AddjustCurrentHealth(-5 * DOTDamage * Time.deltaTime);

                    HealthBarBG.SetActive(true);
                    HealthBar.SetActive(true);
                    Vector3 tmpScale0 = HealthBar.transform.localScale;
                    // Bar width is current over maximum scaled health, so 300 of 1500 gives 0.2.
                    tmpScale0.x = difCurHealth / difMaxHealth;
                    HealthBar.transform.localScale = tmpScale0;

                    if (difCurHealth <= 0)
                    {
                        // Resetting the stack stops ticks in later frames; Explode pays nothing a
                        // second time because of its isDead check.
                        DOTTimer = new float[10];
                        DOTStack = 0;
                        DOTDamage = 0;
                        Explode();
                    }

                    // When this slot's time runs out the stack shrinks by one and OnDOTHit may
                    // refill the slot.
                    DOTTimer[i] -= Time.deltaTime;

                    if (DOTTimer[i] <= 0)
                    {
                        DOTStack += -1;
                    }
                }
            }
        }
    }

    public virtual void AddjustCurrentHealth(float adj)
    {
        difCurHealth += adj;
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
	    // The tag picks the damage amount from GameModel; other tags subtract nothing but still
	    // redraw the bar and run the death check.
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

        HealthBarBG.SetActive(true);
        Vector3 tmpScale1 = HealthBar.transform.localScale;
        tmpScale1.x = difCurHealth / difMaxHealth;
        HealthBar.transform.localScale = tmpScale1;

        // Death rewards are skipped while the game-over flag is set, and once Explode has run.
        if(difCurHealth <= 0 && !HealthAmountCounting.GameOver && !isDead)
        {
	        // isDead is not set in this block; the Explode call further down sets it and adds the
	        // scrap bonus and sharing step on this path.
	        MusicManager.PlayClipAtPoint(deathSound, transform.position);
            GameModel.GetInstance().AddScore(deathScore);
            if (inGameNGUI != null)
                inGameNGUI.ShowHudText(Localizer.Get("disp.points2", InGameNGUI.plusNumber(deathScore)));
            BossChild01Died = true;
            Destroy(hit.gameObject);
            Transform myInstance = (Transform)Instantiate(explosion, transform.gameObject.transform.position, Quaternion.identity);
            Explode ();
            Destroy(gameObject);
        }

	    // Destroy is deferred to the end of the frame, so these sound checks still run after a
	    // kill; the 11 and 20 thresholds keep the hit sound off a lethal shot.
	    if(hit.gameObject.tag == "Bullet")
        {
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
    }

    /// <summary>
    /// The area-blast kill also adds the thunder achievement before Explode pays the rewards.
    /// </summary>
    public virtual void OnDetonatorForceHitRange(int damage)
    {
        difCurHealth -= damage;
        HealthBarBG.SetActive(true);
        HealthBar.SetActive(true);
        Vector3 tmpScale2 = HealthBar.transform.localScale;
        tmpScale2.x = difCurHealth / difMaxHealth;
        HealthBar.transform.localScale = tmpScale2;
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
        Vector3 tmpScale3 = HealthBar.transform.localScale;
        tmpScale3.x = difCurHealth / difMaxHealth;
        HealthBar.transform.localScale = tmpScale3;

        if (difCurHealth <= 0 && !HealthAmountCounting.GameOver)
        {
           Explode();
        }
    }
    public virtual void OnRaycastWeaponHit(int damage)
    {
        // Notifies this object and its children; DontRequireReceiver avoids an error when no
        // script handles SetBeenHit.
        gameObject.BroadcastMessage ("SetBeenHit", true, SendMessageOptions.DontRequireReceiver);
        difCurHealth -= damage;
        HealthBarBG.SetActive(true);
        HealthBar.SetActive(true);
        Vector3 tmpScale4 = HealthBar.transform.localScale;
        tmpScale4.x = difCurHealth / difMaxHealth;
        HealthBar.transform.localScale = tmpScale4;

        if (difCurHealth <= 0 && !HealthAmountCounting.GameOver)
        {
            Explode();
        }
    }
    public virtual void OnDOTHit(int damage)
    {
        // The first empty slot gets 5 seconds. The latest damage value sets the rate for all of them.
        for (int i = 0; i < DOTTimer.Length - 1; i++)
        {

            // A slot at zero or below is free; when all nine checked slots are busy, the hit adds
            // nothing.
            if (DOTTimer[i] <= 0)
            {
                DOTTimer[i] += 5f;
                DOTStack += 1;
                DOTDamage = damage;
                break;
            }
        }

    }

    public virtual void Explode()
    {
        // Several damage paths can reach here in one frame; only the first call pays out.
        if(!isDead)
        {
            isDead = true;
        GameModel.GetInstance().AddScore(deathScore);
            if (inGameNGUI != null)
                inGameNGUI.ShowHudText(Localizer.Get("disp.points2", InGameNGUI.plusNumber(deathScore)));
            if(Melrotor.GameData.INSTANCE.IsLevelUp)
                LevelUpTexts.ShowPlayerLevelUpHudText(inGameNGUI, transform);
            // Both amounts are fixed at 5; the same two numbers feed the bonus text and the
            // mechanical and electrical scrap counts.
            var minGetScrap = 5;
            var maxGetScrap = 5;
        if (inGameNGUI != null)
            inGameNGUI.ShowHudText(Localizer.Get("disp.bonus", minGetScrap, maxGetScrap));
        ScrapScoring.AddMechanical (minGetScrap);
        ScrapScoring.AddElectrical (maxGetScrap);
            if (bossMaskValue != Melrotor.MaskValue.NO_MASK_VALUE)
                TGEventProxy.OpenSharing(bossMaskValue);
            BossChild01Died = true;
            MusicManager.PlayClipAtPoint(deathSound, transform.position);
            // The explosion prefab is spawned at the boss position with no rotation before the
            // boss is removed.
            Transform myInstance = (Transform)Instantiate(explosion, transform.gameObject.transform.position, Quaternion.identity);
            Destroy (gameObject);
            
        }
            
    }
}
