/*
 * Releases a held platform when a collider tagged "trig" enters. Each frame it looks up, by tag,
 * whichever of the platform body and the two kill triggers is still unassigned. On entry it hides
 * both triggers, gives the platform gravity, frees its horizontal position and clears the rope
 * cutter's Cut flag.
 */
using UnityEngine;

public class FallingPlatformGravityScaleChanger : MonoBehaviour
{
    public Rigidbody2D myRB;

    public RopeCutterWithPlatfromFallTrigger RefScrip;

    [SerializeField] private GameObject deathTrig1;
    [SerializeField] private GameObject deathTrig2;

    void Update()
    {
        if (myRB == null)
        {
            myRB = GameObject.FindGameObjectWithTag("FPlatform").GetComponent<Rigidbody2D>();
        }

        if (deathTrig1 == null)
        {
            deathTrig1 = GameObject.FindGameObjectWithTag("PlayerKill1");
        }
        if (deathTrig2 == null)
        {
            deathTrig2 = GameObject.FindGameObjectWithTag("PlayerKill2");
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "trig")
        {
            deathTrig1.SetActive(false);
            deathTrig2.SetActive(false);
            myRB.gravityScale = 1f;
            // AND-ing with the inverted flag clears only FreezePositionX and keeps every other
            // constraint, such as a frozen rotation.
            myRB.constraints &= ~RigidbodyConstraints2D.FreezePositionX;
            RefScrip.Cut = false;
        }
    }

}
