/*
 * Handles health and death for a second final-boss enemy. Health is scaled by difficulty in Start,
 * then reduced by bullet triggers, area blasts, missiles, raycast weapons and stacked
 * damage-over-time in Update, and every path resizes the health bar to the remaining fraction. A
 * lethal trigger pays score and HUD text inline and destroys both the projectile and the boss. The
 * other paths go through Explode, which can also show level-up text. Both paths check and set
 * isDead before paying, so rewards come once, and both set the static BossChild02Died flag.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class ExplodeFinalBossEnemies1 : MonoBehaviour {
    [System.NonSerialized]
    public static InGameNGUI inGameNGUI;
    public int deathScore = 750;
    public float maxHealth = 750;
    public float curHealth = 750;
    public Transform explosion;
    public AudioClip deathSound;
    public AudioClip hitSound;
    public GameObject HealthBarBG;
    public GameObject HealthBar;
    public bool isDead = false;
    /// <summary>
    /// Health after the difficulty multiplier; all damage and the bar ratio use these rather than
    /// maxHealth and curHealth.
    /// </summary>
    private float difMaxHealth;
    private float difCurHealth;
    /// <summary>
    /// Remaining seconds per damage-over-time stack; loops stop at Length - 1, so nine slots are in
    /// use.
    /// </summary>
    public float[] DOTTimer = new float[10];
    public int DOTStack = 0;
    /// <summary>
    /// Overwritten by each OnDOTHit; every live slot drains five times this per second.
    /// </summary>
    public float DOTDamage = 0;
    [System.NonSerialized]
    public static bool BossChild02Died;

    public virtual void Start()
    {
        HealthBarBG.SetActive(false);
        // Difficulty levels start at 1, so level 1 reads index 0; maxHealth 750 with a multiplier
        // of 2 gives 1500.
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
                    // Each live slot ticks separately, so two stacks at damage 3 remove 5 × 3 × 2
                    // = 30 health per second.
                    AddjustCurrentHealth(-5 * DOTDamage * Time.deltaTime);

                    HealthBarBG.SetActive(true);
                    HealthBar.SetActive(true);
                    Vector3 tmpScale0 = HealthBar.transform.localScale;
                    tmpScale0.x = difCurHealth / difMaxHealth;
                    HealthBar.transform.localScale = tmpScale0;

                    if (difCurHealth <= 0)
                    {
                        // Resetting the stack stops ticks in later frames; Explode's isDead check
                        // blocks a second payout.
                        DOTTimer = new float[10];
                        DOTStack = 0;
                        DOTDamage = 0;
                        Explode();
                    }

                    // A slot that runs out shrinks the stack by one and becomes free for OnDOTHit.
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
        if (hit.gameObject.tag == "Bullet")
        {
            difCurHealth -= GameModel.GetInstance().GetBulletDamage();
        }
        if (hit.gameObject.tag == "MiniGunBullet")
        {
            difCurHealth -= GameModel.GetInstance().GetMiniGunBulletDamage();
        }
        if (hit.gameObject.tag == "StickyBullet")
        {
            difCurHealth -= GameModel.GetInstance().GetStickyBulletDamage();
        }
        if (hit.gameObject.tag == "RailGunBullet")
        {
            difCurHealth -= GameModel.GetInstance().GetStickyBulletDamage();
        }
        if (hit.gameObject.tag == "HealthBullet")
        {
            difCurHealth -= GameModel.GetInstance().GetHealthBulletDamage();
        }

        HealthBarBG.SetActive(true);

        Vector3 tmpScale1 = HealthBar.transform.localScale;
        tmpScale1.x = difCurHealth / difMaxHealth;
        HealthBar.transform.localScale = tmpScale1;

        // Rewards are withheld once the game-over flag is set, and once this boss has died.
        if (difCurHealth <= 0 && !HealthAmountCounting.GameOver && !isDead)
        {
            // Setting isDead here keeps a later Explode call, such as one from a DOT tick in the
            // same frame, from paying again.
            isDead = true;
            MusicManager.PlayClipAtPoint(deathSound, transform.position);
            GameModel.GetInstance().AddScore(deathScore);
            if (inGameNGUI != null)
                inGameNGUI.ShowHudText(Localizer.Get("disp.points2", InGameNGUI.plusNumber(deathScore)));
            BossChild02Died = true;
            Destroy(hit.gameObject);
            Transform myInstance = (Transform)Instantiate(explosion, transform.gameObject.transform.position, Quaternion.identity);
            Destroy(gameObject);
        }

        // Destroy waits until the end of the frame, so these checks still run after a kill; the 11
        // and 20 thresholds keep the hit sound off a lethal shot.
        if (hit.gameObject.tag == "Bullet")
        {
            if (difCurHealth >= 11)
            {
                MusicManager.PlayClipAtPoint(hitSound, transform.position);
            }
        }
        if (hit.gameObject.tag == "HealthBullet")
        {
            if (difCurHealth >= 20)
            {
                MusicManager.PlayClipAtPoint(hitSound, transform.position);
            }
        }
    }

    public virtual void OnDetonatorForceHitRange(int damage)
    {
        // The area-blast kill adds the thunder achievement before Explode pays out.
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
        // Notifies this object and its children; DontRequireReceiver avoids an error when nothing
        // handles SetBeenHit.
        gameObject.BroadcastMessage("SetBeenHit", true, SendMessageOptions.DontRequireReceiver);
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
        // Fills the first empty slot with 5 seconds. The last damage value sets the rate shared by all
        // slots.
        for (int i = 0; i < DOTTimer.Length - 1; i++)
        {

            // A slot at zero or below is free; with all nine checked slots busy, the hit adds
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
        // Damage paths can call this repeatedly; only the first call while alive pays score and
        // sets the flag.
        if (!isDead)
        {
            isDead = true;
            GameModel.GetInstance().AddScore(deathScore);
            if (inGameNGUI != null)
                inGameNGUI.ShowHudText(Localizer.Get("disp.points2", InGameNGUI.plusNumber(deathScore)));
            if(Melrotor.GameData.INSTANCE.IsLevelUp)
                LevelUpTexts.ShowPlayerLevelUpHudText(inGameNGUI, transform);
            BossChild02Died = true;
            MusicManager.PlayClipAtPoint(deathSound, transform.position);
            Transform myInstance = (Transform)Instantiate(explosion, transform.gameObject.transform.position, Quaternion.identity);
            Destroy(gameObject);

        }
    }
}
