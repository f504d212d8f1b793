/*
 * Handles a Player-tagged collider entering this trigger in one of three ways set in the
 * Inspector. It can deal a fixed SpecificDamage. It can deal lethal damage with a sound picked by
 * this object's tag. Or it can deal lethal damage and load the scene named namelvl one second
 * later.
 */
using UnityEngine;

public class InstantDeathPlayer : MonoBehaviour
{
    [SerializeField] private bool restartLevel;
    [SerializeField] private string namelvl;
    public PlayerController pl;
    [SerializeField] private bool SpecificDam;
    [SerializeField] private int SpecificDamage = 10;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            if(restartLevel == false)
            {
                pl = other.GetComponent<PlayerController>();
               
                // Sounds play only on the lethal path; SpecificDamage, 10 by default, is dealt
                // without one.
                if(SpecificDam == true)
                {
                    pl.DamagePlayer(SpecificDamage);
                }
                else
                {
                    if (gameObject.tag == "SpinTrap")
                    {
                        AudioManager.instance.PlaySound("BloodSplit");
                    }
                    if (gameObject.tag == "Spikes")
                    {
                        AudioManager.instance.PlaySound("BloodSplit");
                    }
                    if (gameObject.tag == "CrushTrap")
                    {
                        AudioManager.instance.PlaySound("BoneCrack");

                    }
                    pl.DamagePlayer(999999);
                }
            }
            // The two restartLevel checks are exclusive, so one branch runs per entry, and this
            // one plays no sound.
            if(restartLevel == true)
            {
                pl = other.GetComponent<PlayerController>();
                pl.DamagePlayer(999999);
                Invoke("RestartLevel", 1f);
            }
        }
    }
    private void RestartLevel()
    {
        Application.LoadLevel(namelvl);
    }
}
