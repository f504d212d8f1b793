using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainSwitchAppear : MonoBehaviour
{
    public Button_LeftWaterFall BW1;
    public Button_LeftWaterFall BW2;
    [SerializeField] private GameObject EyeLeft;
    [SerializeField] private GameObject EyeRight;
    [SerializeField] private ParticleSystem FountainWater;
    public GameObject Door;
    public Transform DoorPointUp;
    private bool stopDoorMoves;
    private bool soundPlayed;
    public float MSsec = 3.5f;
    public float Doorspeed = 0.5f;
    void Start()
    {
        stopDoorMoves = false;
        FountainWater.enableEmission = false;
        EyeLeft.SetActive(true);
        EyeRight.SetActive(true);
    }

    /// <summary>
    /// Both waterfall buttons must be pressed; once they are, this branch runs every frame.
    /// </summary>
    void Update()
    {
        if(BW1.IsButtonPressed && BW2.IsButtonPressed)
        {

            // A new coroutine starts every frame here, and each one turns the fountain on MSsec
            // seconds later (3.5 by default).
            StartCoroutine(TurnOnFountainAfter(MSsec));
            if(stopDoorMoves == false)
            {
                // Until Of sets stopDoorMoves, every frame queues a DoorMove for 6 s later, so
                // the door keeps stepping for as long as those calls arrive.
                Invoke("DoorMove", 6f);
            }
        }
        
    }
    IEnumerator TurnOnFountainAfter(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        FountainWater.enableEmission = true;
    }

    private void DoorMove()
    {
        // The door sound plays on the first DoorMove only, not on every repeated call.
        if (soundPlayed == false)
        {
            AudioManager.instance.PlaySound("DoorOpeningSound");
            soundPlayed = true;
        }
        

        EyeLeft.SetActive(false);
        EyeRight.SetActive(false);
         
        // Each call closes a fraction Time.deltaTime * Doorspeed of the remaining gap; at 60 fps
        // with speed 0.5 that is about 0.8% per call.
        Door.transform.position = Vector3.Lerp( Door.transform.position, DoorPointUp.transform.position, Time.deltaTime * Doorspeed);
        // stopDoorMoves turns true 5 s after a step, which stops new DoorMove calls being
        // queued; calls already queued still run.
        Invoke("Of", 5f);
    }
    private void Of()
    {
        stopDoorMoves = true;
    }
    
}
