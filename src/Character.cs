using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the player and the bosses: health, facing, sword collider and damage by trigger.
/// </summary>
public abstract class Character : MonoBehaviour
{
    [SerializeField]
    protected Stat healthStat;

    [SerializeField]
    protected float movementSpeed;

    protected bool facingRight;

    [SerializeField]
    private Collider2D swordCollider;

    /// <summary>
    /// Tags of the colliders that hurt this character; empty, as the engine loads an unset list.
    /// </summary>
    [SerializeField]
    private List<string> damageSources = new List<string>();

    public abstract bool IsDead { get; }

    public bool Attack { get; set; }

    public bool TakingDamage { get; set; }

    public Animator MyAnimator { get; private set; }

    public Collider2D SwordCollider
    {
        get
        {
            return swordCollider;
        }
    }

    public virtual void Start()
    {
        MyAnimator = GetComponent<Animator>();
        facingRight = true;
        healthStat.Initialize();
    }

    public abstract IEnumerator TakeDamage();

    public abstract void Death();

    public virtual void ChangeDirection()
    {
        facingRight = !facingRight;
        Vector3 scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;
    }

    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        if (damageSources.Contains(other.tag))
        {
            StartCoroutine(TakeDamage());
        }
    }
}
