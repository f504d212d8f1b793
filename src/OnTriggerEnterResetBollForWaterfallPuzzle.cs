/*
 * When an Elevator-tagged object enters, waits 3 s and then clears Scpt.move and Scrpt.active.
 */
using UnityEngine;

public class OnTriggerEnterResetBollForWaterfallPuzzle : MonoBehaviour
{

    public GoUpWith2ButtonGoingUpObject Scpt;
    public CanPlayFountainSound Scrpt;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Elevator") {
            
            // Each entry queues its own call, so two entries within 3 s reset twice.
            Invoke("At", 3f);
        }
    }

    void At()
    {
        Scpt.move = false;
        Scrpt.active = false;
    }
}
