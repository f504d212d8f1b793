/*
 * Player character driven by cross-platform input. Update reads movement, jump, attack, dash and
 * mount input and sets animator flags, while FixedUpdate applies velocities, checks the ground,
 * flips the sprite and runs the dash timer. Health lives in the shared PlayerStats instance and
 * goes to the status indicator after each change. The sword combo chains three animator states,
 * using coroutines timed to each clip's length. Mounting parents the player to a horse's rider
 * point and makes the body kinematic until dismount, and touching box or platform tags sets intrig
 * and plays the box sound.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

public class PlayerController : Character
{
	 /// <summary>
	 /// In these two scenes the on-screen attack button is found by tag and hidden while riding.
	 /// </summary>
	 string level20Scene = "20Level";
	 string finalBossScene = "21FinalBossLevel";
	private PlayerStats stats;

	//Movement
	public Rigidbody2D myRB;
	public Animator anim;
	private float move;
	public bool facingRightt = true;

	public InstantDeathPlayer InstDeath;
	//Jumping
	public float runSpeed = 10f;
    [SerializeField]
    private int SelfDamageAmountt = 10;
    [SerializeField]
    private int InstantDeath = 100000;
    [SerializeField]
    private int SelfDamageAmt = 10;
	/// <summary>
	/// Also changed from outside: ForceJump swaps this value while the player is in its zone.
	/// </summary>
	public float jumpForce;
	public bool isGrounded;
	[SerializeField]
	private Transform[] groundCheck;
	[SerializeField]
	private float checkRadius;
	public LayerMask whatIsGround;
	/// <summary>
	/// Remaining mid-air jumps, refilled to extraJumpValue whenever the player is grounded.
	/// </summary>
	private int extraJumps;
	public int extraJumpValue;
	/// <summary>
	/// Lets only one end-of-clip coroutine run per attack state.
	/// </summary>
	private bool run = true;
	//Attacking
	public bool attack;
	/// <summary>
	/// Current combo step, from 1 to 3. atkState holds the matching animator state name.
	/// </summary>
	private int atk = 1;
	//Attacking
	private bool jumping;
	public bool jump;
	private bool jumpCheck;
	private string atkState;
	/// <summary>
	/// Combo1 marks that the first swing is playing, and Combo2 and Combo3 queue the next swing for
	/// when the current clip ends.
	/// </summary>
	private bool Combo1;
	private bool Combo2;
	private bool Combo3;
	//Movement End
	//Mounting
	public bool riding;
	public bool canMount;
	public bool mounted;
	public Transform mount;
	public HorseControlPlayer hcp;
	private GameObject DismountPoint;
	//Mounting End
	public bool playerControlled = true;

	#region Status_Indicator
	[SerializeField]
	private StatusIndicator statusIndicator; //Status_Indicator

	/// <summary>
	/// Earliest Time.time for the next tag search.
	/// </summary>
	private float nextTimeToSearch = 0; //Status_Indicator
	#endregion

	//Pressure Button (Stepable)
	public bool intrig;

	//Dash
	public bool IsDashing;
	[SerializeField]
	private float dashSpeed;
	float dashTime;
	[SerializeField]
	private float startDashTime;
	/// <summary>
	/// 0 means no dash, 1 a left dash and 2 a right dash.
	/// </summary>
	int direction;
	public GameObject dashEffect;

	/// <summary>
	/// Blocks attack input during jumps and dashes, and is cleared on landing when the player is
	/// not dashing.
	/// </summary>
	public bool cancelAttack;
	//Sword Combo Damage
	public bool LastStrongAttack;
	public bool inFreezState;
	public GameObject FreezParticle;
	public ParticleSystem FreezParticle1;
	//Sound Effect
	public string SwordAttackSound = "SwordAttack";
    /// <summary>
    /// Stays true until the first death, so GameMaster.KillPlayer runs a single time.
    /// </summary>
    bool ragdollInstantiate = true;
    //Already hurt once on the same hit either attach or freeze
    public bool HurtOnce;
	[SerializeField] GameObject AttackButton;
	[SerializeField] Button AtckButton;

	void OnEnable()
	{
		if(level20Scene == SceneManager.GetActiveScene().name || finalBossScene == SceneManager.GetActiveScene().name)
		{
			// The lookup runs only when no button was assigned in the inspector.
			if (AttackButton == null)
			{
				AttackButton = GameObject.FindGameObjectWithTag("AttackButton");
				AtckButton = AttackButton.GetComponent<Button>();
			}
		}
	}
	private void Start()
	{
		LastStrongAttack = false;
		dashTime = startDashTime;
		stats = PlayerStats.instance;
		// Each time a player object starts, the shared health is set back to maximum.
		stats.curHealth = stats.maxHealth;
		
		//Status_Indicator
		if (statusIndicator == null)
		{
			// When none was assigned in the inspector, the indicator is looked up by tag.
			FindStatusIndicator();
			statusIndicator.SetHealth(stats.curHealth, stats.maxHealth);
		}
		else
		{
			statusIndicator.SetHealth(stats.curHealth, stats.maxHealth);
		}

		extraJumps = extraJumpValue;
		myRB = GetComponent<Rigidbody2D>();
		anim = GetComponent<Animator>();
	}

	void Update()
	{

		// Input is ignored while the player is hurt or dead, and while FreezState or Dismount has
		// cleared playerControlled.
		if (!TakingDamage && !IsDead && playerControlled)
		{
				move = CrossPlatformInputManager.GetAxis("Horizontal");

			#region Jump_Animation
			//Jump Animation Logic
			if (myRB.velocity.y < 0)
			{
				// The animator jump flags follow vertical velocity: falling sets Land and rising
				// sets Jump.
				anim.SetBool("Land", true);
			}
			if (myRB.velocity.y > 0)
			{
				jump = true;
				anim.SetBool("Jump", true);
			}
			#endregion

			// Being on the ground refills extra jumps and clears the jump flags. attack is enabled
			// here and cleared again by ResetValues at the end of FixedUpdate.
			if (isGrounded == true)
			{
				extraJumps = extraJumpValue;
				anim.ResetTrigger("isJumping");
				anim.SetBool("Land", false);
				//land from jump - it is important
				anim.SetBool("Jump", false);
				jump = false;

				if (isGrounded == true  && !IsDashing)
				{
					cancelAttack = false;
				}
				attack = true;
			}
			// The up arrow spends an extra jump at once while any remain. The grounded jump branch
			// runs only once extra jumps are used up, and it hands the jump to FixedUpdate through
			// jumpCheck.
			if (Input.GetKeyDown(KeyCode.UpArrow) && extraJumps > 0)
			{
				myRB.velocity = Vector2.up * jumpForce;
				extraJumps--;
			}
			else if (CrossPlatformInputManager.GetButtonDown("Jump") || Input.GetKeyDown(KeyCode.UpArrow))
			{
				if (extraJumps == 0 && isGrounded == true)
				{
					cancelAttack = true;
					jumpCheck = true;
					AudioManager.instance.PlaySound("JumpSound");
					anim.SetTrigger("isJumping");
				}
			}
			// Attack input is skipped while layer 2 plays a jump or landing state.
			if (!anim.GetCurrentAnimatorStateInfo(2).IsName("standing_jump 1 0") && !anim.GetCurrentAnimatorStateInfo(2).IsName("standing_jump 1") && !anim.GetCurrentAnimatorStateInfo(2).IsName("Unarmed-Land"))
			{
				HandleAttackInput();
			}
			// The box sound is also stopped whenever the base layer returns to Idle.
			if (anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
			{
				AudioManager.instance.StopSound("BoxMoveSound");
			}
			/// Dash Commands
			if (direction == 0)
			{
				// A dash starts only on the ground, unmounted and not already dashing, and its
				// direction follows facing: facing left gives 1 and facing right gives 2.
				if (facingRightt == false && CrossPlatformInputManager.GetButtonDown("Dash") && mounted == false && isGrounded && !IsDashing)
				{
					direction = 1;
				}
				else if (facingRightt == true && CrossPlatformInputManager.GetButtonDown("Dash") && mounted == false && isGrounded && !IsDashing)
				{
					direction = 2;
				}
			}

			//////////
			///Dashanim

		}
		// IsDashing mirrors the base layer's Dash tag every frame, even when input is blocked.
		if (anim.GetCurrentAnimatorStateInfo(0).IsTag("Dash"))
		{
			IsDashing = true;
		}
		else
        {
			IsDashing = false;
        }
		///Dashanim
		if(level20Scene == SceneManager.GetActiveScene().name || finalBossScene == SceneManager.GetActiveScene().name)
		{
			if (riding)
			{
				AtckButton.enabled = false;
				AtckButton.GetComponent<Image>().enabled = false;
			}
			if (!riding)
			{
				AtckButton.enabled = true;
				AtckButton.GetComponent<Image>().enabled = true;
			}
		}
		// Mount input is read even when playerControlled is false.
		MountLogic();
	}

    private void FixedUpdate()
	{
		if (!TakingDamage && !IsDead && playerControlled)
		{
			if (jumpCheck)
			{
				// This velocity is multiplied by the fixed step: with jumpForce 11 and a 0.02 step
				// it is 0.22. The extra jump in Update uses jumpForce unscaled.
				myRB.velocity = Vector2.up * jumpForce * Time.fixedDeltaTime;
				jumpCheck = false;
			}
			bool wasGrounded = isGrounded;
			isGrounded = IsGrounded();

			// The landing sound plays only on the step where grounded turns from false to true.
			if (wasGrounded != isGrounded && isGrounded)
			{
				AudioManager.instance.PlaySound("JumpLandSound");
			}
			//Movement
			if (!anim.GetCurrentAnimatorStateInfo(0).IsTag("Attack") && !mounted)
			{
				/// DAsh Move
				if (!anim.GetCurrentAnimatorStateInfo(0).IsTag("Dash"))

				{

				// Horizontal velocity is left alone in attack and dash states and while mounted.
				// Otherwise, move is in -1..1, so with runSpeed 10 and a 0.02 step full input
				// gives 0.2.
				myRB.velocity = new Vector2(move * runSpeed * Time.fixedDeltaTime, myRB.velocity.y);
				}
			}
			//Movement
			if (!jump)
			{
				// The speed parameter is frozen while jump is set.
				anim.SetFloat("speed", Mathf.Abs(move));
			}
			//Flip Player 
			if (move > 0 && !facingRightt)
			{
				Flip();
			}
			else if (move < 0 && facingRightt)
			{
				Flip();
			}

			Attack();

			if (direction == 1 || direction == 2)
			{
                // A dash lasts startDashTime seconds of fixed steps. When that runs out, velocity
                // is zeroed and the timer refilled.
                if (dashTime <= 0)
                {
                    direction = 0;
                    dashTime = startDashTime;
                    myRB.velocity = Vector2.zero;
                }
                else
				{
					dashTime -= Time.fixedDeltaTime;

					if (direction == 1)
					{
						// If the animator already shows Dash while IsDashing is false, the whole
						// step returns early, which also skips HandleLayers and ResetValues.
						if (anim.GetCurrentAnimatorStateInfo(0).IsTag("Dash") && !IsDashing)
                        {
							return;
                        }
						// Each remaining step of the dash sets the Dash trigger and plays the
						// sound again.
						cancelAttack = true;
						AudioManager.instance.PlaySound("DashSound");
						anim.SetTrigger("Dash");
						myRB.velocity = Vector2.left * dashSpeed * Time.fixedDeltaTime;


					}
					else if (direction == 2)
					{
						if (anim.GetCurrentAnimatorStateInfo(0).IsTag("Dash") && !IsDashing)
						{
							return;
						}
						cancelAttack = true;
						AudioManager.instance.PlaySound("DashSound");
						anim.SetTrigger("Dash");
						myRB.velocity = Vector2.right * dashSpeed * Time.fixedDeltaTime;

					}

				}

			}
		}
		HandleLayers();
		ResetValues();
	}


	/// <summary>
	/// Negating the x scale mirrors the whole transform, children included.
	/// </summary>
	private void Flip()
	{
		facingRightt = !facingRightt;
		Vector3 scaler = transform.localScale;
		scaler.x *= -1;
		transform.localScale = scaler;
	}

	private void Attack()
	{

	}

	/// <summary>
	/// Grounded only when not moving up. It returns true on the first ground-layer collider other
	/// than the player's own within checkRadius of any check point, and false for an empty
	/// groundCheck.
	/// </summary>
	private bool IsGrounded()
	{
		if (myRB.velocity.y <= 0)
		{
			foreach (Transform check in groundCheck)
			{
				Collider2D[] colliders = Physics2D.OverlapCircleAll(check.position, checkRadius, whatIsGround);
				for (int i = 0; i < colliders.Length; i++)
				{
					if (colliders[i].gameObject != gameObject)
					{
						return true;

					}
				}
			}

		}
		return false;
	}

	/// <summary>
	/// The first press plays combo1, presses during it queue combo2, and presses while atk is 2
	/// queue combo3. Once the base layer enters atkState, waitEnd runs for that clip's length, and
	/// run blocks further starts until it finishes.
	/// </summary>
	void HandleAttackInput()
	{
		if (!cancelAttack && CrossPlatformInputManager.GetButtonDown("Attack") && attack == true)
		{
			if (atk == 1)
			{
				if (Combo1 == false)
				{
					Combo1 = true;
					atkState = "combo1";
					anim.Play(atkState);
				}
				else
				{
					Combo2 = true;
				}
			}
			else if (atk == 2)
			{
				Combo3 = true;
			}
		}
		if (anim.GetCurrentAnimatorStateInfo(0).IsName(atkState) && run)
		{
			run = false;
			StartCoroutine(waitEnd(anim.GetCurrentAnimatorStateInfo(0).length));
		}
	}

	IEnumerator waitEnd(float time)
	{
		yield return new WaitForSeconds(time);
		run = true;
		endAnim();
	}

	/// <summary>
	/// Pressing attack once, then during combo1, then during combo2 gives combo1, combo2, combo3,
	/// then Idle. A queued step is dropped if cancelled or if layer 2 is in a jump state.
	/// </summary>
	void endAnim()
	{
		if (Combo2 == true && !cancelAttack)
		{
			Combo2 = false;
			if (anim.GetCurrentAnimatorStateInfo(2).IsName("standing_jump 1 0") || anim.GetCurrentAnimatorStateInfo(2).IsName("standing_jump 1") || anim.GetCurrentAnimatorStateInfo(2).IsName("Unarmed-Land"))
			{
				return;
			}
			atk = 2;
			atkState = "combo2";
			anim.Play(atkState);
		}
		else if (Combo3 == true && !cancelAttack)
		{
			Combo3 = false;
			if (anim.GetCurrentAnimatorStateInfo(2).IsName("standing_jump 1 0") || anim.GetCurrentAnimatorStateInfo(2).IsName("standing_jump 1") || anim.GetCurrentAnimatorStateInfo(2).IsName("Unarmed-Land"))
			{
				return;
			}
			atk = 3;
			atkState = "combo3";
			anim.Play(atkState);
		}
		else
		{
			atk = 1;
			Combo1 = false;
			anim.Play("Idle");
		}
	}

	/// <summary>
	/// Layer 2 holds the jump and land states and is fully weighted only while airborne.
	/// </summary>
	void HandleLayers()
	{
		if (!isGrounded == true)
		{
			anim.SetLayerWeight(2, 1);
		}
		else
		{
			anim.SetLayerWeight(2, 0);
		}
	}

	/// <summary>
	/// attack is true only between a grounded Update and the next FixedUpdate.
	/// </summary>
	void ResetValues()
	{
		attack = false;
	}
	public void ComboDamage()
	{
		LastStrongAttack = true;
	}
	public void ComboDamageStop()
	{
		LastStrongAttack = false;
	}

	/// <summary>
	/// Derived from the shared stats, so it is true as soon as health is 0 or below.
	/// </summary>
	public override bool IsDead
	{
		get
		{
			return stats.curHealth <= 0;
		}
	}

	/// <summary>
	/// Applies the fixed self-damage amount, then ends after one frame.
	/// </summary>
	public override IEnumerator TakeDamage()
	{
		DamagePlayer(SelfDamageAmt);
		yield return null;
	}

	/// <summary>
	/// endFreezState hands control back after five seconds and also resets the combo to its first
	/// step.
	/// </summary>
	public void FreezState()
	{
		FreezParticle1.enableEmission = true;
		FreezParticle.SetActive(true);
		anim.SetBool("freez", true);
		playerControlled = false;
		Invoke("endFreezState", 5);
	}
	public void endFreezState()
	{
		FreezParticle.SetActive(false);
		anim.SetBool("freez", false);
		playerControlled = true;
		atk = 1;
		Combo1 = false;
		inFreezState = false;
	}

	//Status_Indicator
	void FindStatusIndicator()
	{
		// Searches at most every 0.5 seconds of game time.
		if (nextTimeToSearch <= Time.time)
		{
			GameObject _statusIndicatorObj = GameObject.FindGameObjectWithTag("StatusIndicator");
			if (_statusIndicatorObj != null)
			{
				statusIndicator = _statusIndicatorObj.GetComponent<StatusIndicator>();
			}
			nextTimeToSearch = Time.time + 0.5f;
		}
	}
	/// <summary>
	/// Starting at 15 health, 10 damage leaves 5 and plays the hit. A further 10 leaves -5, so
	/// KillPlayer runs and this object is destroyed. The damage animation triggers only when
	/// grounded and controllable.
	/// </summary>
	public void DamagePlayer(int damage)
	{
        stats.curHealth -= damage;
        
        if (stats.curHealth <= 0 && IsDead == true)
        {
            if (ragdollInstantiate == true)
            {
                GameMaster.KillPlayer(this);
                Destroy(gameObject);
                ragdollInstantiate = false;
            }
        }
        else
        {
            AudioManager.instance.PlaySound("PlayerHit");
            resetragdollTrigger();
            if (isGrounded == true && playerControlled == true)
            {
                anim.SetTrigger("damage");
            }
        }
        
        // The indicator is updated on both paths, including death.
        statusIndicator.SetHealth(stats.curHealth, stats.maxHealth);


	}
    public override void Death()
    {

    }

    /// <summary>
    /// On a living player the flag is already true and nothing changes.
    /// </summary>
    public void resetragdollTrigger()
    {
        if (ragdollInstantiate == true)
        {
            return;
        }
        else
        {
            ragdollInstantiate = true;
        }
        
    }
    //Status_Indicator
    #region for Calling in Script as a refrence to add health-after picking the healthpickup
    public void UpdateHealthValueAfterPickUp()
	{
		statusIndicator.SetHealth(stats.curHealth, stats.maxHealth);
	}
	#endregion
	#region Mounting
	/// <summary>
	/// Mounting needs a mount transform set here first, then the Action input in MountLogic.
	/// </summary>
	public void EnableMounting(Transform _mount)
	{
		mount = _mount;
		canMount = true;
	}

	public void DisableMounting()
	{
		canMount = false;
		mount = null;
	}

	public void MountLogic()
	{
		if (canMount && !mounted)
		{
			if (CrossPlatformInputManager.GetButtonDown("Action"))
			{
				AudioManager.instance.PlaySound("HorseStartRunSound");
				RideMount();
				AudioManager.instance.PlaySound("HorseRunSound");
			}
		}
		else if (mounted)
		{
			if (CrossPlatformInputManager.GetButtonDown("ActionDismount"))
			{
				Dismount();
				AudioManager.instance.StopSound("HorseRunSound");
			}
		}
	}


	/// <summary>
	/// Mounts only while facing right.
	/// </summary>
	private void RideMount()
	{
		if (facingRightt)
		{
			mounted = true;
			hcp = mount.GetComponent<HorseControlPlayer>();
			hcp.playerControlled = true;
			riding = true;
			transform.rotation = mount.rotation;

			// Parenting to the rider point at local zero and making the body kinematic lets the
			// horse carry the player.
			transform.parent = hcp.riderPositionTransform;
			transform.localPosition = Vector3.zero;

			myRB.isKinematic = true;

			if (!hcp.riderAtLeftSide)
			{
				anim.Play("RightMount");
			}
			else
			{
				anim.Play("LeftMount");
			}

			anim.SetBool("Riding", true);
		}
	}

	/// <summary>
	/// The dismount point is the horse's third child, at index 2. mounted stays true and control
	/// stays off for 1.7 seconds until DismountAnimFinish.
	/// </summary>
	private void Dismount()
	{
		DismountPoint = hcp.transform.GetChild(2).gameObject;
		mount = null;
		riding = false;
		transform.parent = null;
		myRB.isKinematic = false;

		//Trigger animation
		anim.Play("DisMount");
		anim.SetBool("Riding", false);
		//Change position and rotation.
		transform.position = DismountPoint.transform.position;
		transform.rotation = DismountPoint.transform.rotation;
		playerControlled = false;
		//Enable rider script after animation is complete.
		Invoke("DismountAnimFinish", 1.7f);
	}

	/// <summary>
	/// Releases the horse and swaps the on-screen controls back from horse to player.
	/// </summary>
	private void DismountAnimFinish()
	{
		mounted = false;
		hcp.playerControlled = false;
		hcp.PlayerLeftButton.SetActive(true);
		hcp.PlayerRightButton.SetActive(true);
		hcp.HorseLeftButton.SetActive(false);
		hcp.HorseRightButton.SetActive(false);
		hcp.StopActionBCheck = false;
		hcp.StopActionBut.SetActive(false);
	}
	#endregion
	#region PressureButton
	/// <summary>
	/// Any of the six box or platform tags sets intrig and starts the box sound. Leaving any one of
	/// them clears intrig, even if another is still touched.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D col)
	{

		if (col.gameObject.tag == "Box")
		{
			
			intrig = true;
			AudioManager.instance.PlaySound("BoxMoveSound");
		}
		if(col.gameObject.tag == "DoorOpnerBox")
        {
			intrig = true;
			AudioManager.instance.PlaySound("BoxMoveSound");
		}
		if (col.gameObject.tag == "WaterBoxTrig")
		{

			intrig = true;
			AudioManager.instance.PlaySound("BoxMoveSound");
		}
		if (col.gameObject.tag == "WaterBoxTrig2")
		{

			intrig = true;
			AudioManager.instance.PlaySound("BoxMoveSound");
		}
		if (col.gameObject.tag == "FPlatform")
		{
			intrig = true;
			AudioManager.instance.PlaySound("BoxMoveSound");
		}
		if(col.gameObject.tag == "RotH")
        {
			intrig = true;
			AudioManager.instance.PlaySound("BoxMoveSound");
		}
	}

	private void OnCollisionExit2D(Collision2D col)
	{
		
		if (col.gameObject.tag == "Box")
		{
			intrig = false;
			AudioManager.instance.StopSound("BoxMoveSound");
		}
		if (col.gameObject.tag == "DoorOpnerBox")
		{
			intrig = false;
			AudioManager.instance.StopSound("BoxMoveSound");
		}

		if (col.gameObject.tag == "WaterBoxTrig")
		{
			intrig = false;
			AudioManager.instance.StopSound("BoxMoveSound");
		}
		if (col.gameObject.tag == "WaterBoxTrig2")
		{
			intrig = false;
			AudioManager.instance.StopSound("BoxMoveSound");
		}
		if (col.gameObject.tag == "FPlatform")
		{
			intrig = false;
			AudioManager.instance.StopSound("BoxMoveSound");
		}
		if (col.gameObject.tag == "RotH")
		{
			intrig = false;
			AudioManager.instance.StopSound("BoxMoveSound");
		}

	}
	#endregion
}
