using UnityEngine;

public class Arrow : MonoBehaviour
{
    [SerializeField]
    private float ArrowSpeed;
    private Rigidbody2D rb; 

    // Start is called before the first frame update
    void Start()
    {
        rb = this.gameObject.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Force is added every frame along local x, so the arrow speeds up in the direction it
        // faces, at a rate that depends on frame rate.
        rb.AddRelativeForce(new Vector2(ArrowSpeed, 0));
    }
    

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Any trigger contact destroys the arrow, whatever the collider.
        Destroy(this.gameObject);
    }
}
