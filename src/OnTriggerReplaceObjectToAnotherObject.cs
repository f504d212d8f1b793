/*
 * Hides ReplaceObject at start, then shows it when a trig-tagged object enters and destroys that
 * object, so one appears to replace the other.
 */
using UnityEngine;

public class OnTriggerReplaceObjectToAnotherObject : MonoBehaviour
{

    public GameObject ReplaceObject;
    public GameObject ObjectToReplaceWith;

    void Start()
    {
        ReplaceObject.SetActive(false);
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "trig")
        {
            ReplaceObject.SetActive(true);
            Destroy(other.gameObject);
        }
        
    }

}
