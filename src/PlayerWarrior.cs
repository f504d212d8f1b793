/*
 * Runs a 2D character left and right from the Horizontal axis in FixedUpdate, feeding the
 * animator's speed and mirroring the sprite to face the direction of travel.
 */
using UnityEngine;

public class PlayerWarrior : MonoBehaviour
{

    private Rigidbody2D myRB;
    public Animator anim;

    public float runSpeed = 10.0f;

    bool facingRight = true;

    // Start is called before the first frame update
    void Start()
    {
        myRB = GetComponent<Rigidbody2D>();

        anim.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        

    }

    // Physics stuff
    void FixedUpdate()
    {
        float move = Input.GetAxis("Horizontal");
        anim.SetFloat("speed", Mathf.Abs(move));
        // Only x is driven, so gravity and jumps keep their vertical velocity.
        myRB.velocity = new Vector2(move * runSpeed, myRB.velocity.y);

        if(move > 0 && !facingRight)
        {
            Flip();
        }
        else if (move < 0 && facingRight)
        {
            Flip();   
        }
    }

    void Flip()
    {
        facingRight = !facingRight;
        Vector3 theScale = transform.localScale;
        // Negating scale x mirrors the object and all its children.
        theScale.x *= -1;
        transform.localScale = theScale;
    }
}
