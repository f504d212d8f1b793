/*
 * Smoothly follows target at the offset captured in Start, and searches for a Player-tagged object
 * whenever the target is missing; HorseCam and PlayerCam shift the camera 7 units and recapture
 * the offset.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target;
    public Vector3 offset;
    private float nextTimeToSearch;
    public float smoothing = 5f;
    // Use this for initialization
    void Start()
    {
        offset = transform.position - target.position;
    }

    void FixedUpdate()
    {
        if (target == null)
        {
            FindPlayer();
            return;
        }
            
        Vector3 targetCamPos = target.position + offset;
        // With smoothing 5 and a 0.02 s step, the camera closes 10% of the gap each call.
        transform.position = Vector3.Lerp(transform.position, targetCamPos, smoothing * Time.deltaTime);
    }


    void FindPlayer()
    {
        if (nextTimeToSearch <= Time.time)
        {
            GameObject searchResult = GameObject.FindGameObjectWithTag("Player");
            if (searchResult != null)
                target = searchResult.transform;
            // The next search time advances even when nothing is found, so searches repeat at most
            // every 0.5 s.
            nextTimeToSearch = Time.time + 0.5f;
        }
    }

    public void HorseCam()
    {
        transform.position = new Vector3(transform.position.x + 7, transform.position.y, transform.position.z);
        offset = transform.position - target.position;
    }
    public void PlayerCam()
    {
        // CamP runs 1.3 s later, and player control returns only then.
        Invoke("CamP", 1.3f);
    }
    private void CamP()
    {
        // Undoes HorseCam's 7-unit shift and sets a fixed height before recomputing the offset.
        transform.position = new Vector3(transform.position.x - 7, 8.912001f, transform.position.z);
        offset = transform.position - target.position;
        target.GetComponent<PlayerController>().playerControlled = true;//alow control player
    }

}
