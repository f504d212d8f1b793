using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Chest : MonoBehaviour
{
    [SerializeField] bool inTrigger;
    public bool treasureCollected;
    [SerializeField] Animator anim;
    [SerializeField] GameObject ActionButton;
    [SerializeField] int TreasureCoins = 100;//coins added to the level's money when opened

    void Start()
    {
        ActionButton.SetActive(false);
        anim.SetBool("Open", false);
    }

    void Update()
    {
        // treasureCollected latches, so the chest opens only once.
        if (inTrigger == true && CrossPlatformInputManager.GetButtonDown("Action") && treasureCollected == false)
        {
            treasureCollected = true;
            anim.SetBool("Open", true);
            AudioManager.instance.PlaySound("ChestOpen");
            MoneyManager.Money += TreasureCoins;
            ActionButton.SetActive(false);
        }
    }

    /// <summary>
    /// The button shows only while the player is at the chest and it is still closed.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inTrigger = true;
            if (!treasureCollected)
            {
                ActionButton.SetActive(true);
            }
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inTrigger = false;
            ActionButton.SetActive(false);
        }
    }
}
