/*
 * Once StartFollowing is called, glides toward the Player found in Start, destroying itself if
 * that target is gone.
 */
using UnityEngine;

public class LootFollow : MonoBehaviour
{
    public Transform Target;
    private bool _isFollowing;
    public float Minmodifier = 7f;
    public float Maxmodifier = 11f;

    private Vector3 _velocity = Vector3.zero;

    private void Start()
    {
        var playerGo = GameObject.FindWithTag("Player");
        if (playerGo != null)
            Target = playerGo.transform;
        else Debug.Log("Player not found");
    }

    public void StartFollowing() => _isFollowing = true;

    private void Update()
    {
        if (_isFollowing)
        {
            if (Target == null)
            {
                Destroy(gameObject);
                return;
            }
            // The smoothing time uses a new random factor of 7 to 11 each frame, about 0.12 to
            // 0.18 s at 60 fps; _velocity keeps SmoothDamp's state across frames.
            transform.position = Vector3.SmoothDamp(transform.position, Target.position,
                ref _velocity, Time.deltaTime * Random.Range(Minmodifier, Maxmodifier));
        }
    }
}
