/*
 * Raises a door once both linked levers report IsPressed while the player is alive and move is
 * false. Delayed coroutines turn on the water emission after sec seconds and step the door toward
 * PointUP after sectoMove seconds. Player death sets move, and while move is true each frame stops
 * all coroutines, lowers the door toward PointDown, stops emission and resets both levers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GoUpWith2ButtonGoingUpObject : MonoBehaviour
{
    public GoUpWith2ButtonLever B1;
    public GoUpWith2ButtonLever B2;

    public ParticleSystem waterF1;

    public Transform PointUP;
    public GameObject door;
    public Transform PointDown;

    public GameMaster Gmm;

    public bool move;

    public float sec = 3f, sectoMove = 5f;
    public float speed = 0.5f;
    public float DownSpeed = 8f;

    void Start()
    {
        waterF1.enableEmission = false;
    }

    void Update()
    {
        if (B1.IsPressed && B2.IsPressed && !Gmm.PlayerIsDead && move == false)
        {
            // While the condition holds, a new pair of coroutines starts every frame.
            StartCoroutine(ActivateFwater());
            StartCoroutine(ActivateElevator());
        }

        if (Gmm.PlayerIsDead)
        {
            move = true;
        }

        if (move)
        {
            StopAllCoroutines();
            door.transform.position = Vector3.MoveTowards(door.transform.position, PointDown.position, Time.deltaTime * DownSpeed);
            waterF1.enableEmission = false;

            B1.IsPressed = false;
            B2.IsPressed = false;
            B1.anim.SetBool("active", false);
            B2.anim.SetBool("active", false);
        }
    }

    IEnumerator ActivateFwater()
    {
        yield return new WaitForSeconds(sec);
        waterF1.enableEmission = true;
    }

    IEnumerator ActivateElevator()
    {
        yield return new WaitForSeconds(sectoMove);
        // Each coroutine moves the door only one step of speed times deltaTime, so upward travel
        // comes from the stream of coroutines started each frame.
        door.transform.position = Vector3.MoveTowards(door.transform.position, PointUP.position, Time.deltaTime * speed);

    }


}
