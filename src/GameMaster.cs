/*
 * Coordinates player death and respawn through one static instance, gm, which the static
 * KillPlayer uses to reach every scene reference. KillPlayer stops sounds, ragdolls the player and
 * starts a fade. It resets slow-motion traps, lasers, falling platforms and the rope swing, then
 * takes a life and calls either EndGame or the RespawPlayer coroutine. RespawPlayer waits
 * spawnDelay seconds, recreates the player at the checkpoint and restores the controls. Start,
 * Update and FixedUpdate re-find tagged objects that the death handling destroys and replaces.
 */
using UnityEngine.Advertisements;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class GameMaster : MonoBehaviour
{
    /// <summary>
    /// Points to the first GameMaster whose Awake ran. KillPlayer throws if a death happens before
    /// this is set.
    /// </summary>
    public static GameMaster gm;

    /// <summary>
    /// Whole seconds RespawPlayer waits before instantiating the player.
    /// </summary>
    public int spawnDelay = 2;
    public bool PlayerIsDead;
    public bool GameOver = false;
    /// <summary>
    /// True for one second after a respawn; OffRespawnBool clears it.
    /// </summary>
    public bool PlayerIsRespawned;
    [SerializeField]
    private GameObject gameOverUI;
    public SceneFader scenefader;
    public CameraFollow camera;

    /// <summary>
    /// Earliest Time.time at which FindRagdollScript may search again, limiting tag searches to one
    /// per 0.5 s.
    /// </summary>
    private float nextTimeToSearch;
    private float nextTimeToResetWaves;

    public Transform playerPrefab;
    public Transform currentCheckpoint;
    public DeathTriggerRagdoll ragdolll;
    public GameObject[] enemy;
    public GameObject[] restriction;
    public GameObject[] wavespawners;
    public TriggerStartEnemyWave Wst;
    public SlowMotionForPendulum Sl;
    [SerializeField]
    SlowMotionForTrap[] SlTrap;
    public PendulumBlade[] reffScriptt;
    public Moveloop[] reffScripttt;
    /// <summary>
    /// KillPlayer resets the SlTrap entries only when this is set and reffScripttt is non-null.
    /// </summary>
    public bool isSlowMotionSpinTrapPresent;
    public HorseDoorOpenCloseSlowMotion[] HorseSlowMotionDoorReffScript;
    public bool isHorseSlowMotionDoorPresent;
    [SerializeField]
    ActivateSlowMotionHorseDoorOpenClose[] HDTrap;

    //Laser Variables
    [SerializeField]
    bool ResetLas;
    public Laser[] laser;
    public LineRenderer[] Linerenderer;
    public GameObject[] DeathLaserFix;
    public OnTriggerEnterLaserOn[] TriggerScript;
    [SerializeField]
    BoxCollider2D colider1;
    [SerializeField]
    BoxCollider2D colider2;
    //Rope Swing Variables
    public bool Fid;
    public GameObject rop;
    public GameObject Fplatform;
    public GameObject FplatformPrefab;
    public Transform FplatformSpawnpoint;
    public GameObject link1;
    public GameObject KillLaserObject;
    public RopeCutterWithPlatfromFallTrigger KillLaserObjectScript;
    public SlowMotionForFallingPlatform FPlatformSl;
    public PlatformMove FPlatfromReffScript;


    public CanPlayPendulumSoundTrigger PendulumSoundScript;
    public CanPlayCrushTrapSoundTrigger[] CrushTrapSoundScript;
    public CanPlayFireHolderSound[] FireHolderSoundScript;

    public OnTriggerShowAdCanvas[] ADRS;


    /// <summary>
    /// Turns on the spike-platform cycle: Update collects FallPlat objects, KillPlayer destroys
    /// them and RespawPlayer spawns four new ones.
    /// </summary>
    public bool FallingPlatOverSpikesExists;
    public GameObject[] FallingPlat;
    public GameObject FallingPlatform;
    public Transform spawnPoint1;
    public Transform spawnPoint2;
    public Transform spawnPoint3;
    public Transform spawnPoint4;
    /// <summary>
    /// Set once FallPlat objects are found so Update stops searching; RespawPlayer clears it so the
    /// new platforms get collected.
    /// </summary>
    public bool asigned;
    public bool created;

    public bool IsBossLevel;
    public OnTriggerPlayBossLevelSong TrigBosSong;

    [SerializeField]
    private Button leftBBB;
    [SerializeField]
    private Button RightBBB;
    [SerializeField]
    private Button JumpBBB;
    [SerializeField]
    private Button DashBBB;
    [SerializeField]
    private Button AttackBBB;
    [SerializeField]
    private Button pauseBBB;
    [SerializeField]
    private GameObject StatusIndicator;
    [SerializeField]
    private GameObject LiveCounter;

    void Awake()
    {


        // Later instances keep running but are never reached through gm.
        if (gm == null)
        {
            gm = this;
        }
    }

    private void Start()
    {
        if(Fid)
        {
            rop = GameObject.FindGameObjectWithTag("Rope");
            Fplatform = GameObject.FindGameObjectWithTag("FPlatform");
        }
    }

    public void FixedUpdate()
    {
        // The player object is replaced on every respawn, so its ragdoll is searched for again
        // whenever this reference is null.
        if (ragdolll == null)
        {
            FindRagdollScript();
        }
    }

    void Update()
    {
        if (Fid)
        {
            // KillPlayer destroys Fplatform and link1 and spawns a new platform, so each is looked
            // up again every frame until it is found.
            if (Fplatform == null)
            {
                Fplatform = GameObject.FindGameObjectWithTag("FPlatform");
            }
            if (link1 == null)
            {
                link1 = GameObject.FindGameObjectWithTag("Link");
            }
        }
        if (FallingPlatOverSpikesExists)
        {
            if (!asigned)
            {
                // An empty result keeps asigned false, so the search repeats on the next frame
                // until platforms exist.
                FallingPlat = GameObject.FindGameObjectsWithTag("FallPlat");
                if(FallingPlat != null && FallingPlat.Length>0)
                {
                    asigned = true;
                }
            }
        }
    }

    /// <summary>
    /// Called by KillPlayer when no lives remain. It flags GameOver, shows the game-over UI, and
    /// hides the touch-control images and the HUD that RespawPlayer would otherwise restore.
    /// </summary>
    public void EndGame()
    {
        AudioManager.instance.PlaySound("GameOverSound");
        GameOver = true;
        gameOverUI.SetActive(true);

        leftBBB.image.enabled = false;
        RightBBB.image.enabled = false;
        JumpBBB.image.enabled = false;
        DashBBB.image.enabled = false;
        AttackBBB.image.enabled = false;
        pauseBBB.image.enabled = false;

        StatusIndicator.SetActive(false);
        LiveCounter.SetActive(false);

        scenefader.StartCoroutine(scenefader.FadeIn());
    }

    /// <summary>
    /// Started by KillPlayer while lives remain. The wait uses scaled time.
    /// </summary>
    public IEnumerator RespawPlayer()
    {
        yield return new WaitForSeconds(spawnDelay);

        // Reads the checkpoint transform after the delay, so a checkpoint change during the wait
        // moves the spawn.
        Instantiate(playerPrefab, currentCheckpoint.position, currentCheckpoint.rotation);
        PlayerIsDead = false;
        leftBBB.image.enabled = true;
        RightBBB.image.enabled = true;
        JumpBBB.image.enabled = true;
        DashBBB.image.enabled = true;
        AttackBBB.image.enabled = true;
        pauseBBB.image.enabled = true;

        StatusIndicator.SetActive(true);
        LiveCounter.SetActive(true);

        // On boss levels the boss song is swapped back to the level song and the trigger's
        // playBossSong flag is cleared.
        if (IsBossLevel)
        {
            TrigBosSong.playBossSong = false;
            AudioManager.instance.StopSound("BossLevelSong");
            AudioManager.instance.PlaySound("LevelSong");
        }

        if (FallingPlatOverSpikesExists)
        {
            created = false;
            if (!created)
            {
                // Four new platforms replace the ones KillPlayer destroys; asigned is cleared so
                // Update collects these copies into FallingPlat.
                Instantiate(this.FallingPlatform, spawnPoint1.position, spawnPoint1.rotation);
                Instantiate(this.FallingPlatform, spawnPoint2.position, spawnPoint2.rotation);
                Instantiate(this.FallingPlatform, spawnPoint3.position, spawnPoint3.rotation);
                Instantiate(this.FallingPlatform, spawnPoint4.position, spawnPoint4.rotation);
                asigned = false;
                created = true;
            }
        }

        scenefader.StartCoroutine(scenefader.FadeIn());
        PlayerIsRespawned = true;
        // OffRespawnBool is called by name one second later to clear PlayerIsRespawned.
        Invoke("OffRespawnBool", 1f);
    }

    /// <summary>
    /// Everything goes through gm, not through the instance this is called on. Traps and sounds are
    /// reset before the life count picks EndGame or RespawPlayer.
    /// </summary>
    public static void KillPlayer(PlayerController player)
    {
        gm.PlayerIsDead = true;

        AudioManager.instance.PlaySound("PlayerDeath");
        AudioManager.instance.StopSound("FallingPlatform");
        AudioManager.instance.StopSound("HorseRunSound");
        // Each group of sound-trigger flags is cleared only where its reference or array is
        // non-null.
        if (gm.PendulumSoundScript != null)
        {
            if (gm.PendulumSoundScript.inPendulumSoundTrigger)
            {
                gm.PendulumSoundScript.inPendulumSoundTrigger = false;
            }
        }
        if (gm.CrushTrapSoundScript != null)
        {
            foreach(CanPlayCrushTrapSoundTrigger r in gm.CrushTrapSoundScript)
            {
                if(r.inCrushTrapSoundTrigger)
                {
                    r.inCrushTrapSoundTrigger = false;
                }
            }
        }
        if (gm.FireHolderSoundScript != null)
        {
            foreach (CanPlayFireHolderSound fireSound in gm.FireHolderSoundScript)
            {
                if (fireSound.inFireHolderSoundTrigger)
                {
                    fireSound.inFireHolderSoundTrigger = false;
                }
            }
        }
        AudioManager.instance.StopSound("LaserKill");
        AudioManager.instance.StopSound("LaserBounceSound");
        AudioManager.instance.StopSound("Fountain");

        // The player passed in must carry a DeathTriggerRagdoll component.
        player.GetComponent<DeathTriggerRagdoll>().Die();

        gm.scenefader.StartCoroutine(gm.scenefader.FadeOutRespawn());

        // Stops the pendulum's slow-motion coroutine and sets every PendulumBlade back to
        // Sl.PrevDoorSlowSpeed.
        if(gm.Sl != null && gm.reffScriptt!=null)
        {
            gm.Sl.canActivate = true;
            gm.Sl.active = false; //reset fields
            gm.Sl.slowMotionEffect.enabled = false;
            gm.Sl.StopCoroutine(gm.Sl.SlowMot);

            gm.Sl.anim.SetBool("ActiveSlow", false);

            foreach (PendulumBlade refers in gm.reffScriptt)
            {
                refers._speed = gm.Sl.PrevDoorSlowSpeed;
            }
        }

        if (gm.isSlowMotionSpinTrapPresent && gm.reffScripttt!=null)
        {
            // Every Moveloop takes each trap's PrevDoorSlowSpeed in turn, so with two traps the
            // second trap's value is the one kept.
            foreach (SlowMotionForTrap trap in gm.SlTrap)
            {
                trap.canActivate = true;
                trap.active = false; //reset fields
                trap.slowMotionEffect.enabled = false;
                trap.StopCoroutine(trap.SlowMotTrap);

                trap.anim.SetBool("ActiveSlow", false);
                foreach (Moveloop mover in gm.reffScripttt)
                {
                    mover.speed = trap.PrevDoorSlowSpeed;
                }
            }
        }
        if(gm.isHorseSlowMotionDoorPresent && gm.HorseSlowMotionDoorReffScript!=null)
        {
            // Same pattern as the spin traps: with several HDTrap entries, every horse door ends
            // with the last entry's PrevDoorSlowSpeed.
            foreach(ActivateSlowMotionHorseDoorOpenClose h in gm.HDTrap)
            {
                h.canActivate = true;
                h.active = false; //reset fields
                h.slowMotionEffect.enabled = false;
                h.StopCoroutine(h.SlowMotTrap);

                h.anim.SetBool("ActiveSlow", false);
                foreach (HorseDoorOpenCloseSlowMotion ho in gm.HorseSlowMotionDoorReffScript)
                {
                    ho.Door2speed = h.PrevDoorSlowSpeed;
                }
            }
        }

        // Runs only if all four laser arrays are non-null. It switches the lasers, line renderers
        // and death objects off and re-enables the triggers that turn them on.
        if(gm.laser != null && gm.Linerenderer!=null && gm.DeathLaserFix!=null && gm.TriggerScript !=null)
        {
            foreach (Laser l in gm.laser)
            {
                l.enabled = false;
            }
            foreach (LineRenderer lr in gm.Linerenderer)
            {
                lr.enabled = false;
            }
            foreach (GameObject o in gm.DeathLaserFix)
            {
                o.SetActive(false);
            }
            foreach (OnTriggerEnterLaserOn trigger in gm.TriggerScript)
            {
                trigger.enabled = true;
            }
            // With ResetLas set, the two colliders also become triggers again.
            if (gm.ResetLas)
            {
                gm.colider1.isTrigger = true;
                gm.colider2.isTrigger = true;
            }
        }

        if(gm.FallingPlat!=null)
        {
            foreach(GameObject f in gm.FallingPlat)
            {
                // Destroyed after one second, before RespawPlayer spawns replacements once
                // spawnDelay has passed.
                Destroy(f, 1);
            }
        }

        if(gm.ADRS!=null)
        {
            foreach (OnTriggerShowAdCanvas adTrigger in gm.ADRS)
            {
                adTrigger.StopShowCanvas = true;
            }
        }

        // Rebuilds the swing in order: the rope is disabled and the kill laser briefly enabled so
        // its Cut and StopCut flags can be cleared. A new platform is spawned, then the laser is
        // disabled, the rope re-enabled and the old link destroyed.
        if (gm.Fid && gm.rop != null && gm.Fplatform != null)
        {
            Destroy(gm.Fplatform);

            gm.FPlatformSl.canActivate = true;
            gm.FPlatformSl.active = false; //reset fields
            gm.FPlatformSl.slowMotionEffect.enabled = false;
            gm.FPlatformSl.StopCoroutine(gm.FPlatformSl.SlowMotFPlatform);

            gm.FPlatformSl.anim.SetBool("ActiveSlow", false);

            gm.rop.SetActive(false);
            gm.KillLaserObject.SetActive(true);
            gm.KillLaserObjectScript = gm.KillLaserObject.GetComponent<RopeCutterWithPlatfromFallTrigger>();
            gm.KillLaserObjectScript.Cut = false;
            gm.KillLaserObjectScript.StopCut = false;
            Instantiate(gm.FplatformPrefab, gm.FplatformSpawnpoint.transform.position, Quaternion.identity);
            gm.KillLaserObject.SetActive(false);
            gm.rop.SetActive(true);
            Destroy(gm.link1);
        }


        // Lives never drop below zero. With 1 left the count goes to 0 and EndGame runs; with 3 it
        // goes to 2 and respawn starts.
        if (PlayerStats.instance.RemainingLives > 0)
        {
            PlayerStats.instance.RemainingLives--;
        }
        if (PlayerStats.instance.RemainingLives <= 0)
        {
            gm.EndGame();
        }
        else
        {
            gm.StartCoroutine(gm.RespawPlayer());
        }

        // ResetEnemyWaves is throttled to once every 0.5 s, so a second death inside that window skips the
        // enemy wave reset.
        if(gm.enemy!=null)
        {
            gm.ResetEnemyWaves();
        }
        // Re-enabling the camera follow is the last step, so the early return skips nothing else.
        if (gm.camera.enabled)
        {
            return;
        }
        gm.camera.enabled = true;
    }

    void FindRagdollScript()
    {
        // Leaves ragdolll null when no Player-tagged object exists, and the next try waits 0.5 s.
        if (nextTimeToSearch <= Time.time)
        {
            GameObject searchResult = GameObject.FindGameObjectWithTag("Player");
            if (searchResult != null)
            {
                ragdolll = searchResult.GetComponent<DeathTriggerRagdoll>();
            }
            nextTimeToSearch = Time.time + 0.5f;
        }
    }


    void ResetEnemyWaves()
    {
        if (nextTimeToResetWaves <= Time.time)
        {
            // Spawners and restrictions are destroyed at once, enemies after one second; the
            // arrays are refilled from the scene on every reset.
            gm.wavespawners = GameObject.FindGameObjectsWithTag("WaveSpawner");
            foreach (GameObject spawner in wavespawners)
            {
                Destroy(spawner);
            }
            gm.enemy = GameObject.FindGameObjectsWithTag("Enemy");
            foreach (GameObject enemyObject in enemy)
            {
                Destroy(enemyObject, 1f);
            }
            gm.restriction = GameObject.FindGameObjectsWithTag("Restriction");
            foreach (GameObject restrict in restriction)
            {
                Destroy(restrict);
            }
            GameObject[] Triggers = GameObject.FindGameObjectsWithTag("WaveSpawnerTrigger");
            foreach (GameObject Trig in Triggers)
            {
                // RearmWaveTrigger reads the shared Wst field, so Wst must be assigned before each call.
                Wst = Trig.GetComponent<TriggerStartEnemyWave>();
                gm.RearmWaveTrigger();
            }

            nextTimeToResetWaves = Time.time + 0.5f;
        }
    }

    /// <summary>
    /// Re-arms gm.Wst unless it is already enabled: it enables the trigger, clears its Instantiate
    /// flag and makes its collider solid.
    /// </summary>
    void RearmWaveTrigger()
    {
        if (gm.Wst.enabled)
        {
            return;
        }
        gm.Wst.enabled = true;
        gm.Wst.Instantiate = false;
        gm.Wst.colider.isTrigger = false;
    }

    void OffRespawnBool()
    {
        PlayerIsRespawned = false;
    }
}
