using UnityEngine;

public class OntriggerCrossBowShoot : MonoBehaviour
{
    public Transform firePoint;
    public GameObject projectile;



    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "ArrowTrigger") {
            AudioManager.instance.PlaySound("ArrowShoot");
            Instantiate(projectile, firePoint.position, firePoint.rotation);
        }
    }
}
