using UnityEngine;

public class HealthPowerUp : MonoBehaviour
{
    private PlayerStats st;
    public PlayerController pl;
    [SerializeField] int multiplier = 10; // amount of health the powerup gives

    // Start is called before the first frame update
    void Start()
    {
        st = PlayerStats.instance;
        if (st == null)
        {
            Debug.LogError("No PlayerStats script found on GM object");
        }
        // Looks up the player once. Pickup uses pl to apply the new health value.
        pl = GameObject.FindWithTag("Player").GetComponent<PlayerController>();//find player script
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {

            Pickup(other);

        }
    }
    void Pickup(Collider2D player)
    {
        AudioManager.instance.PlaySound("HealthPickUp");
        // At or above max, the sound plays and the pickup is still used up with no gain.
        if (st.maxHealth <= st.curHealth)
        {//if  current health is  at maxHealth,
        }
        else
        {
            // The full multiplier is added with no cap here.
            st.curHealth += multiplier; //Increases Stats
            pl.UpdateHealthValueAfterPickUp();
        }
        Destroy(transform.parent.gameObject);
    }
}
