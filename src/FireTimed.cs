/*
 * Loops forever: after waittime seconds it shows objectToActivate for ontime seconds, then hides
 * it and stops the audio. Sound starts only if Scl.inFireHolderSoundTrigger is true, and the
 * collider is enabled DashActDelat seconds into each on phase.
 */
using UnityEngine;
using System.Collections;

public class FireTimed : MonoBehaviour
{
    public GameObject objectToActivate;
    public float waittime = 1f;
    public float ontime = 3f;
    public AudioClip audioClip;
    public AudioSource audioSource;
    public CanPlayFireHolderSound Scl;
    [SerializeField] private CapsuleCollider2D colider;
    private bool DashAct;
    [SerializeField] private float DashActDelat;
    private void Start()
    {
        audioSource.clip = audioClip;
        StartCoroutine(ActivationRoutine());
    }

    private void Update()
    {
        if (DashAct == true)
        {
            // Clearing the flag on the next line makes Update schedule one delayed DashColAct per
            // activation, not one per frame.
            Invoke("DashColAct", DashActDelat);
            DashAct = false;
        }
    }
    private IEnumerator ActivationRoutine()
    {
        while (true)
        {
            yield return new WaitForSeconds(waittime);


            if (Scl.inFireHolderSoundTrigger == true)
            {
                audioSource.Play();
            }
            objectToActivate.SetActive(true);
            DashAct = true;
            yield return new WaitForSeconds(ontime);
            objectToActivate.SetActive(false);
            // The collider stays off until the next scheduled DashColAct.
            colider.enabled = false;
            DashAct = false;
            audioSource.Stop();
        }
    }

    private void DashColAct()
    {
        colider.enabled = true;
    }

}
