/*
 * Drives a boss enemy. Each frame it runs the current IEnemyStateBoss unless the boss is dead or
 * taking damage, turns it to face Target, and eases a supporting platform toward pointDOWN while
 * alive and toward pointUP after death. States call back into Move, At and the two range
 * properties, and ChangeState keeps a single state active by calling Exit on the old one before
 * Enter on the new one. The GameObject's name, or whether a SmallOrangeDevil component is
 * attached, decides which range attack, sounds and death timing apply. Death runs as a chain of
 * delayed Invoke calls: TakeDamage starts the die animation, BosDeath raises the platform 1.5 s
 * later, and destroy removes the object after that.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyBoss : Character
{
    /// <summary>
    /// Active behaviour. Update calls Execute on it and OnTriggerEnter2D forwards to it, so Start
    /// must have set it through ChangeState before either runs.
    /// </summary>
    private IEnemyStateBoss currentState;
    /// <summary>
    /// When assigned, death goes to ragdoll.Die and skips the named death sounds, the die trigger
    /// and the destroy timers; non-fatal hits also play no hit sound.
    /// </summary>
    public DeathTriggerRagdoll ragdoll;
    
    /// <summary>
    /// Health removed per normal hit. Start adds the player's upgraded damage once, so with 10 here
    /// and a maxDamage of 5, each hit removes 15.
    /// </summary>
    [SerializeField]
    int SelfDamageAmount = 10;
    /// <summary>
    /// Used instead of SelfDamageAmount when the player's last attack was strong.
    /// </summary>
    [SerializeField]
    int SelfDamageAmountLarge = 20;
    
    /// <summary>
    /// Compared with Vector2.Distance, so only x and y count toward the range.
    /// </summary>
    [SerializeField]
    private float meleeRange;

    [SerializeField]
    private float RangeAttackRange;

    /// <summary>
    /// Horizontal patrol bounds that Move checks against; Start looks them up by tag only when both
    /// are unassigned.
    /// </summary>
    [SerializeField]
    private Transform leftEdge;

    [SerializeField]
    private Transform rightEdge;

    [SerializeField]
    private GameObject RangeAttackPrefab;

    /// <summary>
    /// Raised at the start of the default branch of rangeAtack and lowered at its end.
    /// </summary>
    public bool Instantiate;

    /// <summary>
    /// The default branch uses only the first right and left points; the WizardBlack branch fires
    /// from all three on the facing side.
    /// </summary>
    [SerializeField]
    private Transform RightRangeAtSpawnPoint;
    [SerializeField]
    private Transform RightRangeAtSpawnPoint2;
    [SerializeField]
    private Transform RightRangeAtSpawnPoint3;
    [SerializeField]
    private Transform LeftRangeAtSpawnPoint;
    [SerializeField]
    private Transform LeftRangeAtSpawnPoint2;
    [SerializeField]
    private Transform LeftRangeAtSpawnPoint3;
    /// <summary>
    /// When true, a non-fatal hit without a ragdoll also fires the "damage" animator trigger.
    /// </summary>
    [SerializeField]
    private bool IsSmallRangedEnemy;

    

    public bool BossDash;

    /// <summary>
    /// When set, the next Update throws three grenades and clears the flag; only the Enemy4BigGreen
    /// attack sets it.
    /// </summary>
    public bool canThrowGrenade;

    public GameObject grenadePrefab;

    public Transform GrenadeInstantiatePoint;

    /// <summary>
    /// All three grenades leave along (localScale.x, 1) scaled by their own force, so with
    /// localScale.x of -1 and a force of 10 the velocity is (-10, 10).
    /// </summary>
    public float GrenadeThrowForce = 10.0f;
    public float GrenadeThrowForce1 = 10.0f;
    public float GrenadeThrowForce2 = 10.0f;

    /// <summary>
    /// Switched on by the EnemyRedBig attack and switched off 0.5 s later by
    /// RangeAttackGrounfFireDeativate.
    /// </summary>
    public GameObject[] Fire;
    public GameObject IceRangeAttack;
    /// <summary>
    /// When true, Update looks up the player by tag so the EnemyIceMan attack can aim at the
    /// player's x.
    /// </summary>
    public bool ActiveWhenIceManBoss;
    private Transform player;

    /// <summary>
    /// Reused spawn position for the ice attack. Its x follows the player and its y is fixed.
    /// </summary>
    private Vector3 p_position;

    private Canvas healthCanvas;
    private EnemyDrop enemydrop;
    /// <summary>
    /// Set by BosDeath 1.5 s after the killing blow. It switches the platform's target from
    /// pointDOWN to pointUP.
    /// </summary>
    private bool BossDead;
    [SerializeField]
    private GameObject supportivePlatform;
    [SerializeField]
    private Transform pointUP;
    [SerializeField]
    private Transform pointDOWN;
    private GameObject playerObject;
    public PlayerController pl;
    [SerializeField]
    private bool hammerGoblin;
    [SerializeField]
    private bool IsFinalBoss;
    [SerializeField]
    private SupportiveCharacterLoad ScptSupCharLoad;
    /// <summary>
    /// Lets the death branch of TakeDamage run its drop and death sequence once; Death sets it back
    /// to true.
    /// </summary>
    private bool dropItem = true;
    /// <summary>
    /// Lerp factor per second. At 60 fps and 0.5, each frame closes about 0.8% of the remaining
    /// gap, so the platform slows as it nears the point.
    /// </summary>
    [SerializeField]
    private float speed = 0.5f;

    public GameObject Target { get; set; }

    /// <summary>
    /// False when there is no Target.
    /// </summary>
    public bool InMeleeRange
    {
        get
        {
            if(Target != null)
            {
                return Vector2.Distance(transform.position, Target.transform.position) <= meleeRange;
            }
            return false;
        }
    }

    public bool InRangeAttackRange
    {
        get
        {
            if (Target != null)
            {
                return Vector2.Distance(transform.position, Target.transform.position) <= RangeAttackRange;
            }
            return false;
        }
    }

    public override bool IsDead
    {
        get
        {
            return healthStat.CurrentVal <= 0;
        }
    }

    [SerializeField]
    void Enabled()
    {
        
    }
    /// <summary>
    /// Overwrites the shared PlayerStats.UpgradedDamage with maxDamage and then adds it to both
    /// damage amounts. After base.Start, the boss enters IdleStateBoss.
    /// </summary>
    public override void Start()
    {
        PlayerStats.instance.UpgradedDamage = PlayerStats.instance.maxDamage;
        SelfDamageAmount = SelfDamageAmount + PlayerStats.instance.UpgradedDamage;
        SelfDamageAmountLarge = SelfDamageAmountLarge + PlayerStats.instance.UpgradedDamage;
        BossDead = false;
        canThrowGrenade = false;
        // Searches only when both edges are empty; if just one is assigned, the other stays null.
        if (leftEdge == null && rightEdge == null)
        {
            FindEdge();
        }
        base.Start();
        ChangeState(new IdleStateBoss());
        // First Canvas among the children. TakeDamage enables it so the health bar appears on the
        // first hit.
        healthCanvas = GetComponentInChildren<Canvas>();
        enemydrop = GetComponent<EnemyDrop>();
    }

    private void Update()
    {
        if(ActiveWhenIceManBoss)
        {
            // Searches again whenever the reference is lost while the player is alive.
            if (player == null && !Gmm.PlayerIsDead)
             {
                 player = GameObject.FindGameObjectWithTag("Player").transform;
             }
        }
        // In this state the check is true every frame, so each frame queues another RestroreHealth
        // call; each call refills health to MaxVal. SmallOrangeDevil enemies are left out.
        if (gameObject.GetComponent("SmallOrangeDevil") == null && Gmm.PlayerIsDead && !Gmm.GameOver)
        {
            Invoke("RestroreHealth", 2f);
        }
        // Retried every frame until a Player exists; TakeDamage reads pl to tell strong attacks
        // apart.
        if(playerObject == null)
        {
            playerObject = GameObject.FindWithTag("Player");
            if(playerObject != null)
            {
                pl = playerObject.GetComponent<PlayerController>();
            }
        }
        if (BossDead)
        {
            // Only bosses without a SmallOrangeDevil component own a platform, so
            // supportivePlatform and both points must be assigned on them.
            if (gameObject.GetComponent("SmallOrangeDevil") == null)
            {
                supportivePlatform.transform.position = Vector3.Lerp(supportivePlatform.transform.position, pointUP.position, Time.deltaTime * speed);
                if (IsFinalBoss)
                {
                    ScptSupCharLoad.FBossDead = true;
                }
                // soundPlayed makes the platform sound play once, not every frame of the rise.
                if (!soundPlayed)
                {
                    AudioManager.instance.PlaySound("SmallPlatformMoveQuick");
                    soundPlayed = true;
                }
            }

        }
        else
        {
            if (gameObject.GetComponent("SmallOrangeDevil") == null)
            {
                supportivePlatform.transform.position = Vector3.Lerp(supportivePlatform.transform.position, pointDOWN.position, Time.deltaTime * speed);
            }
        }
        if (!IsDead)
        {
            // While TakingDamage is set the state is paused, but the boss still turns toward the
            // target.
            if (!TakingDamage)
            {
                currentState.Execute();
            }
            LookAtTarget();
        }
        // Spawns three grenades from the same point in the facing direction, each with its own
        // force, and clears the flag so they are thrown once.
        if (canThrowGrenade)
        {
            var grenade = Instantiate(grenadePrefab, GrenadeInstantiatePoint.position, GrenadeInstantiatePoint.rotation);
            grenade.GetComponent<Rigidbody2D>().velocity = new Vector2(transform.localScale.x, 1) * GrenadeThrowForce;

            var grenade1 = Instantiate(grenadePrefab, GrenadeInstantiatePoint.position, GrenadeInstantiatePoint.rotation);
            grenade1.GetComponent<Rigidbody2D>().velocity = new Vector2(transform.localScale.x, 1) * GrenadeThrowForce1;

            var grenade2 = Instantiate(grenadePrefab, GrenadeInstantiatePoint.position, GrenadeInstantiatePoint.rotation);
            grenade2.GetComponent<Rigidbody2D>().velocity = new Vector2(transform.localScale.x, 1) * GrenadeThrowForce2;

            canThrowGrenade = false;
        }

    }
    
    /// <summary>
    /// Stops the walk animation and delays the attack trigger: 0.5 s for EnemyWolf, 0.2 s for every
    /// other boss.
    /// </summary>
    public void At()
    {
        MyAnimator.SetFloat("speed", 0);
        if(gameObject.name == "EnemyWolf")
        {
            Invoke("AtNow", 0.5f);
        }
        else
        {
            Invoke("AtNow", 0.2f);
        }
        

    }
    private void AtNow()
    {
        MyAnimator.SetTrigger("attack");
    }
    /// <summary>
    /// Runs its search at most once every 0.5 s through nextTimeToSearch. On the first call that
    /// value is 0, so the search runs. A tag that is not found leaves that edge unchanged.
    /// </summary>
    private void FindEdge()
    {
        
        if(nextTimeToSearch <= Time.time){
            GameObject leftEdgeobj = GameObject.FindGameObjectWithTag("LeftEdge");
            if (leftEdgeobj != null)
            {
                leftEdge = leftEdgeobj.transform;
            }

            GameObject rightEdgeobj = GameObject.FindGameObjectWithTag("RightEdge");
            if (rightEdgeobj != null)
            {
                rightEdge = rightEdgeobj.transform;
            }
            nextTimeToSearch = Time.time + 0.5f;
        
    }
    
        }
    private float nextTimeToSearch;

    /// <summary>
    /// Flips when Target is on the side the boss is not facing. For a target at x 3, a boss at x 5
    /// and facingRight, xDir is -2, so it flips. When xDir is exactly 0 it never flips.
    /// </summary>
    private void LookAtTarget()
    {
        if(Target != null)
        {
            float xDir = Target.transform.position.x - transform.position.x;
            if (xDir < 0 && facingRight || xDir > 0 && !facingRight)
            {
                ChangeDirection();
            }
        }

    }

    /// <summary>
    /// Exit is skipped only on the first call, when no state exists yet; Enter receives this boss
    /// so the state can call back into it.
    /// </summary>
    public void ChangeState(IEnemyStateBoss newState)
    {
        if (currentState != null)
        {
            currentState.Exit();
            
        }

        currentState = newState;
        currentState.Enter(this);
    }

    public override void ChangeDirection()
    {

        // Unparents the health bar child while the base flip runs, then reattaches it at its saved
        // world position, so the flip does not carry the bar along. A child named
        // EnemyHealthBarCanvas must exist.
        Transform healthbar = transform.Find("EnemyHealthBarCanvas").transform;
        Vector3 position = healthbar.position;
        healthbar.SetParent(null);
        base.ChangeDirection();
        healthbar.SetParent(transform);

        healthbar.position = position;


    }
    public void Move()
    {


        // Does nothing while attacking. Otherwise it walks only while the next step stays on the
        // inner side of the edge it faces.
        if (!Attack)
        {

            // Facing right at x 9.9 with rightEdge at x 10 the boss still moves. At x 10 the
            // strict check fails and the edge handling below runs.
            if ((GetDirection().x > 0 && transform.position.x < rightEdge.position.x) || GetDirection().x < 0 && transform.position.x > leftEdge.position.x)
            {
                MyAnimator.SetFloat("speed", 1);
                transform.Translate(GetDirection() * (movementSpeed * Time.deltaTime));

            }
            else if (currentState is PatrolStateBoss)
            {
                ChangeDirection();
               

            }
            else if (currentState is RangedStateBoss)
            {
                Target = null;
                ChangeState(new IdleStateBoss());
            }
        }
    }
        

    /// <summary>
    /// Unit vector for the facing side, used both for walking and for the edge check.
    /// </summary>
    public Vector2 GetDirection()
    {
        return facingRight ? Vector2.right : Vector2.left;
    }

    /// <summary>
    /// Chooses the attack by GameObject name. Names that match no branch, and SmallOrangeDevil
    /// enemies, fall to the default single projectile on the facing side.
    /// </summary>
    private void rangeAtack()
    {
        if(gameObject.name == "WizardBlack")
        {
            // BossDash is set here and cleared at the end of this branch, so only one side's three
            // projectiles spawn per call.
            BossDash = true;
            
            if (facingRight && BossDash)
            {
                AudioManager.instance.PlaySound("WizardBlackBossRangeAttack");
                Instantiate(RangeAttackPrefab, RightRangeAtSpawnPoint.transform.position, RightRangeAtSpawnPoint.transform.rotation);
                Instantiate(RangeAttackPrefab, RightRangeAtSpawnPoint2.transform.position, RightRangeAtSpawnPoint2.transform.rotation);
                Instantiate(RangeAttackPrefab, RightRangeAtSpawnPoint3.transform.position, RightRangeAtSpawnPoint3.transform.rotation);
            }

            if (!facingRight && BossDash)
            {
                AudioManager.instance.PlaySound("WizardBlackBossRangeAttack");
                Instantiate(RangeAttackPrefab, LeftRangeAtSpawnPoint.transform.position, LeftRangeAtSpawnPoint.transform.rotation);
                Instantiate(RangeAttackPrefab, LeftRangeAtSpawnPoint2.transform.position, LeftRangeAtSpawnPoint2.transform.rotation);
                Instantiate(RangeAttackPrefab, LeftRangeAtSpawnPoint3.transform.position, LeftRangeAtSpawnPoint3.transform.rotation);
            }
            BossDash = false;
            
            
        }
        else if(gameObject.name == "EnemyIceMan")
        {
            AudioManager.instance.PlaySound("IceManRangeAttack");
            // The ice attack appears at the player's x on a fixed ground height, rotated -90
            // degrees about x; player must already have been found by Update.
            p_position.Set(player.transform.position.x, -29.61f, 0);
            Instantiate(IceRangeAttack, p_position, Quaternion.Euler(new Vector3(-90, 0, 0)));
        }
        else if(gameObject.name == "Enemy4BigGreen")
        {
            canThrowGrenade = true;
            AudioManager.instance.PlaySound("SwordAttack");
        }
        else if(gameObject.name == "EnemyRedBig")
        {
            // Each Fire object plays the sound and queues its own deactivation, so all of them
            // turn off together 0.5 s later.
            foreach (var item in Fire)
            {
                AudioManager.instance.PlaySound("BossEnemyRedBigRangeAttack");
                item.SetActive(true);
                Invoke("RangeAttackGrounfFireDeativate", 0.5f);
            }
        }
        else if(gameObject.name == "EnemyWolf")
        {

        }
        else
        {
            Instantiate = true;
            if (gameObject.name == "EnemyBossBlack")
            {
                AudioManager.instance.PlaySound("EnemyBossBlackRangeAttack");
            }
            if(gameObject.name == "Enemy3Purple")
            {
                AudioManager.instance.PlaySound("Enemy3PurpleBossRangeAttack");
            }
            if(gameObject.GetComponent("SmallOrangeDevil") != null)
            {
                AudioManager.instance.PlaySound("SwordAttack");
            }
            // Only one of these two blocks can run, because facingRight picks the side.
            if (facingRight && Instantiate)
            {
                Instantiate(RangeAttackPrefab, RightRangeAtSpawnPoint.transform.position, RightRangeAtSpawnPoint.transform.rotation);
            }

            if (!facingRight && Instantiate)
            {
                Instantiate(RangeAttackPrefab, LeftRangeAtSpawnPoint.transform.position, LeftRangeAtSpawnPoint.transform.rotation);
            }
            Instantiate = false;

        }
    }

    /// <summary>
    /// Turns every Fire object off again, undoing the EnemyRedBig attack.
    /// </summary>
    private void RangeAttackGrounfFireDeativate()
    {
        foreach (var item in Fire)
            {
                item.SetActive(false);
            }
    }

    /// <summary>
    /// The base trigger handling runs before the current state sees the collider.
    /// </summary>
    public override void OnTriggerEnter2D(Collider2D other)
    {
        base.OnTriggerEnter2D(other);
        currentState.OnTriggerEnter(other);
    }

    public override IEnumerator TakeDamage()
    {
        // The first hit makes the hidden health bar visible.
        if (!healthCanvas.isActiveAndEnabled)
        {
            healthCanvas.enabled = true;
        }
        
        // A strong attack uses the large damage and clears the player's flag so that the next hit
        // counts as normal.
        if (pl.LastStrongAttack)
        {
            healthStat.CurrentVal -= SelfDamageAmountLarge;
            pl.LastStrongAttack = false;
            
        }
        else
        {
            healthStat.CurrentVal -= SelfDamageAmount;
        }
        
        
        // On a surviving hit with no ragdoll, only the hit sound plays and, for small ranged
        // enemies, the damage animation.
        if (!IsDead)
        {
            if(ragdoll == null)
            {
                AudioManager.instance.PlaySound("EnemyHit");
                if(IsSmallRangedEnemy)
                {
                    MyAnimator.SetTrigger("damage");
                }
                
            }     
            
        }
        else
        {
            
            // Death handling happens once: dropItem goes false in both branches below, so later
            // hits on a dead boss do nothing here.
            if (dropItem)
            {
                if (ragdoll == null)
                {
                    // Each named boss plays its own death sound and switches the music from the
                    // boss song back to the level song.
                    if (this.gameObject.name == "EnemyWolf")
                    {
                        AudioManager.instance.PlaySound("EnemyWolfBossDeath");
                        AudioManager.instance.StopSound("BossLevelSong");
                        AudioManager.instance.PlaySound("LevelSong");
                    }
                    if (this.gameObject.name == "Enemy4BigGreen")
                    {
                        AudioManager.instance.PlaySound("DeathEnemy4BigGreenBoss");
                        AudioManager.instance.StopSound("BossLevelSong");
                        AudioManager.instance.PlaySound("LevelSong");
                    }
                    if (this.gameObject.name == "Enemy3Purple")
                    {
                        AudioManager.instance.PlaySound("DeathEnemy3PurpleBoss");
                        AudioManager.instance.StopSound("BossLevelSong");
                        AudioManager.instance.PlaySound("LevelSong");
                    }
                    if (this.gameObject.name == "EnemyBossBlack")
                    {
                        AudioManager.instance.PlaySound("DeathBlackBoss");
                        AudioManager.instance.StopSound("BossLevelSong");
                        AudioManager.instance.PlaySound("LevelSong");
                    }
                    if (this.gameObject.name == "EnemyRedBig")
                    {
                        AudioManager.instance.PlaySound("BossEnemyRedBigDeath");
                        AudioManager.instance.StopSound("BossLevelSong");
                        AudioManager.instance.PlaySound("LevelSong");
                    }
                    if (this.gameObject.name == "EnemyIceMan")
                    {
                        AudioManager.instance.PlaySound("BossEnemyIceManDeath");
                        AudioManager.instance.StopSound("BossLevelSong");
                        AudioManager.instance.PlaySound("LevelSong");
                    }
                    if (this.gameObject.name == "WizardBlack")
                    {
                        AudioManager.instance.PlaySound("BossDeathWizardBlack");
                        AudioManager.instance.StopSound("BossLevelSong");
                        AudioManager.instance.PlaySound("LevelSong");
                    }

                    if (!hammerGoblin && this.gameObject.GetComponent("SmallOrangeDevil") != null)
                    {
                        AudioManager.instance.PlaySound("SmallOrangeDevilDeath");
                    }
                    if (hammerGoblin && this.gameObject.GetComponent("HammerGoblin") != null)
                    {
                        AudioManager.instance.PlaySound("HammerGoblinDeath");
                    }

                    // The die animation starts now, BossDead follows 1.5 s later, and the drop is
                    // rolled right away.
                    MyAnimator.SetTrigger("die");
                    Invoke("BosDeath", 1.5f);
                    enemydrop.calculator();
                    dropItem = false;
                    // EnemyWolf hides its skin and health bar objects at once and is removed after
                    // 5 s.
                    if (this.gameObject.name == "EnemyWolf")
                    {
                        DissapearEnemyWolfSkin.SetActive(false);
                        DissapearHealthBAr.SetActive(false);
                        Invoke("destroy", 5f);
                    }
                    else
                    {
                        // Other bosses wait 5 s, while SmallOrangeDevil enemies are destroyed
                        // after 1 s.
                        if (this.gameObject.GetComponent("SmallOrangeDevil") == null)
                        {
                            Invoke("destroy", 5f);
                        }
                        if (this.gameObject.GetComponent("SmallOrangeDevil") != null)
                        {
                            Invoke("destroy", 1f);
                        }
                    }


                }
                else
                {
                    // With a ragdoll, the animator and destroy timers are skipped and the ragdoll
                    // takes over the death.
                    ragdoll.Die();
                    enemydrop.calculator();
                    dropItem = false;
                }
            }
            // Only the death path yields; a non-fatal hit ends the coroutine without yielding.
            yield return null;
        }
        
    }
    /// <summary>
    /// Read by Update for PlayerIsDead and GameOver, so it must be assigned.
    /// </summary>
    public GameMaster Gmm;
    private bool soundPlayed;
    public GameObject DissapearEnemyWolfSkin;
    public GameObject DissapearHealthBAr;
    /// <summary>
    /// Re-arms the one-time death handling in TakeDamage.
    /// </summary>
    public override void Death()
    {
        dropItem = true;
    }

    /// <summary>
    /// Bosses are deactivated at once and destroyed 5 s later, so EnemyWolf disappears about 5 s
    /// after dying and is destroyed 5 s after that. SmallOrangeDevil enemies are destroyed at once.
    /// </summary>
    private void destroy()
    {
        if(gameObject.GetComponent("SmallOrangeDevil") == null)
        {
            gameObject.SetActive(false);
            Destroy(gameObject, 5f);
        }
        if (gameObject.GetComponent("SmallOrangeDevil") != null)
        {
            Destroy(gameObject);
        }
        
    }

    /// <summary>
    /// Queued from Update while the player is dead, so the boss is back at full health for the next
    /// attempt.
    /// </summary>
    private void RestroreHealth()
    {
        healthStat.CurrentVal = healthStat.MaxVal;
    }
    /// <summary>
    /// Raising BossDead here, and not in TakeDamage, makes the platform wait 1.5 s for the death
    /// animation.
    /// </summary>
    private void BosDeath()
    {
        BossDead = true;
        
    }
}
