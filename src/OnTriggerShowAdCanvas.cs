/*
 * Shows a bonus-ad prompt while the player stands in the trigger, or a no-network notice instead
 * when the device reports no internet. StopShowCanvas gates the ad prompt. Once it is false,
 * Update hides the ad canvas every frame and Stay no longer shows it. Leaving the trigger hides
 * both canvases.
 */
using UnityEngine;

public class OnTriggerShowAdCanvas : MonoBehaviour
{

    [SerializeField] private GameObject AdCanvas;
    [SerializeField] private GameObject NoNetworkAdCanvas;
    [SerializeField] private BonusAdButton AdButtonScpt;
   public bool StopShowCanvas = true;

    private void Update()
    {
        if(!StopShowCanvas)
        {
            AdCanvas.SetActive(false);
        }
    }



    private void OnTriggerEnter2D(Collider2D collision)
    {
       if(collision.tag == "Player" && StopShowCanvas)
        {
            // The prompt sound plays only on entry, not on each Stay call.
            AudioManager.instance.PlaySound("AdBonusCanvasShow");
        }
    }
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // Checked on every Stay call, so if the connection drops or returns while the player
            // is inside, the two canvases swap.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {

                NoNetworkAdCanvas.SetActive(true);
                AdCanvas.SetActive(false);
            }

            else if (StopShowCanvas)
            {
                AdCanvas.SetActive(true);
                NoNetworkAdCanvas.SetActive(false);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            AdCanvas.SetActive(false);
            NoNetworkAdCanvas.SetActive(false);
        }
    }
}
