/*
 * Trigger zone that gives the player ForceJumpForce while they are inside it and sets
 * PrevJumpForce when they leave.
 */
using UnityEngine;

public class ForceJump : MonoBehaviour
{
    [SerializeField]
    float PrevJumpForce = 11f;
    [SerializeField]
    float ForceJumpForce = 18f;

	void Start()
	{
	}

   

	void Update()
	{
		
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "Player")
		{
			PlayerController PC = col.gameObject.GetComponent<PlayerController>();
			if(PC != null)
			{
				PC.jumpForce = ForceJumpForce;
			}
		}
	}

	private void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.tag == "Player")
		{
			PlayerController PC = col.gameObject.GetComponent<PlayerController>();
			if (PC != null)
			{
				// This sets the configured PrevJumpForce rather than the value the controller held
				// on entry.
				PC.jumpForce = PrevJumpForce;
			}
		}
	}
}
