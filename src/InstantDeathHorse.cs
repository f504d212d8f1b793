/*
 * Kills the horse and its rider when a Horse-tagged collider enters this trigger. It plays sounds
 * chosen by this object's own tag, dismounts the rider held by the child GetPlayerForHorseDeath
 * and deals lethal damage. It also hides the horse skin and colliders at once and shows the
 * player's left and right buttons again after 0.4 s. After 2 s it moves the horse to its spawn
 * point and restores the skin and two of its colliders. Depending on three Inspector flags, it
 * also resets a linked laser button, slow-motion door or lever puzzle.
 */
using UnityEngine;

public class InstantDeathHorse : MonoBehaviour
{
    public GetPlayerForHorseDeath plContainer;
    public HorseControlPlayer horse;
    [SerializeField] private GameObject horseSkin;
    [SerializeField] private BoxCollider2D horseCol1;
    [SerializeField] private CapsuleCollider2D horseCol2;
    [SerializeField] private CircleCollider2D horseCol3;
    [SerializeField] private GameObject HorseSpawnPoint;
    [SerializeField] private bool isLaserResetPresent;
    [SerializeField] private HorseLaserOffOneButtonNormalWithoutCameraChange Hl;
    [SerializeField] private bool isHorseSlowMotionDoorPresent;
    [SerializeField] private HorseDoorOpenCloseSlowMotion HD;
    [SerializeField] private bool isHorsePuzzlePresent;
    [SerializeField] private HorseLeverPuzzle HPuz;

    private void Start()
    {
        // GetComponentInChildren also searches this object, and its pl field supplies the rider
        // that is dismounted on death.
        plContainer = GetComponentInChildren<GetPlayerForHorseDeath>();
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Horse")
        {
            // Kept for the delayed BUTonOf and Latee calls, so a second horse entering before they
            // run would retarget them.
            horse = other.GetComponent<HorseControlPlayer>();
           if (gameObject.tag == "SpinTrap")
            {
                AudioManager.instance.PlaySound("BloodSplit");
                AudioManager.instance.PlaySound("HorseDieSound");
                AudioManager.instance.StopSound("HorseRunSound");
            }
            if (gameObject.tag == "CrushTrap")
            {
                AudioManager.instance.PlaySound("BoneCrack");
             
            }
            if (gameObject.tag == "Fire")
            {
                
                AudioManager.instance.PlaySound("HorseDieSound");
                AudioManager.instance.StopSound("HorseRunSound");
            }
            if (gameObject.tag == "HorseSpikes")
            {
                AudioManager.instance.PlaySound("BloodSplit");
                AudioManager.instance.PlaySound("HorseDieSound");
                AudioManager.instance.StopSound("HorseRunSound");
            }
            if(gameObject.tag == "LaserKill")
            {
                
                AudioManager.instance.PlaySound("HorseDieSound");
                AudioManager.instance.StopSound("HorseRunSound");
            }
            
            // Each reset fires 2 s after death, the same delay as Latee, so the puzzle piece and
            // the horse come back together.
            if(isLaserResetPresent == true)
            {
                Invoke("LaserKillReset", 2f);
            }
            if(isHorseSlowMotionDoorPresent == true)
            {
                Invoke("HorseSlowMotionDoorReset", 2f);
            }
            if(isHorsePuzzlePresent == true)
            {
                Invoke("HorsePuzzleReset", 2f);
            }
            
            horse.HorseRagdollInstantiated = true;
            horseCol1.enabled = false;
            horseCol2.enabled = false;
            horseCol3.enabled = false;
            horse.HorseDead = true;
            // Clears the mount links, unparents the rider and returns its rigidbody to physics
            // before the lethal damage, so the body is freed from the horse.
            plContainer.pl.mounted = false;
            plContainer.pl.mount = null;
            plContainer.pl.hcp.playerControlled = false;
            plContainer.pl.riding = false;
            plContainer.pl.transform.parent = null;
            plContainer.pl.myRB.isKinematic = false;
            plContainer.pl.DamagePlayer(999999);
            Invoke("BUTonOf", 0.4f);
            horseSkin.SetActive(false);
            Invoke("Latee", 2f);
        }
    }
    private void BUTonOf()
    {
        horse.PlayerLeftButton.SetActive(true);
        horse.PlayerRightButton.SetActive(true);
    }
    private void Latee()
    {
        horse.gameObject.transform.position = HorseSpawnPoint.transform.position;
        horseSkin.SetActive(true);
        horseCol1.enabled = true;
        horseCol2.enabled = true;
        // Only the box and capsule colliders come back; the circle collider stays off after
        // respawn.
        horseCol3.enabled = false;
        horse.RagdollDoneInstantaition = false;
    }
    private void LaserKillReset()
    {
        Hl.IsPressed = false;
        Hl.Bx.enabled = true;
        Hl.laser.enabled = true;
        Hl.LaserObject.enabled = true;
        Hl.anim.SetBool("active", false);
    }
    private void HorseSlowMotionDoorReset()
    {
        HD.active = false;
        HD.PLaySOund = false;
        HD.anim.SetBool("active", false);
    }
    private void HorsePuzzleReset()
    {
        HPuz.IsPressed = false;
        // Cancels the puzzle's pending St call so it cannot run after the reset; the four TB
        // triggers are re-enabled but left unable to activate.
        HPuz.CancelInvoke("St");
        HPuz.Bx.enabled = true;
        HPuz.laser.enabled = true;
        HPuz.LaserObject.enabled = true;
        HPuz.TB.enabled = true;
        HPuz.TB2.enabled = true;
        HPuz.TB3.enabled = true;
        HPuz.TB4.enabled = true;
        HPuz.TB.canActivate = false;
        HPuz.TB2.canActivate = false;
        HPuz.TB3.canActivate = false;
        HPuz.TB4.canActivate = false;
    }
}
