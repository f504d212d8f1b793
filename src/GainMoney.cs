using UnityEngine;

public class GainMoney : MonoBehaviour
{

    [SerializeField] int moneyDrop = 10;//money amount
    bool canCollect = true;

    // Start is called before the first frame update
    void Start()
    {
        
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
        
       // canCollect stops a second trigger from paying again before the parent is destroyed at the end of
       // the frame.
       if(canCollect == true)
        {
            MoneyManager.Money += moneyDrop;
            AudioManager.instance.PlaySound("MoneyPickUp");
            canCollect = false;
            // The parent is removed, so this collider must sit on a child of the pickup.
            Destroy(transform.parent.gameObject);
        }
        
    }
}
