using UnityEngine;

/// <summary>
/// Treasure variant of the ad prompt. Inside the trigger it shows the ad canvas, or a no-network
/// notice when offline, but only once _chest.treasureCollected is true. StopShowCanvas, once false,
/// keeps the ad canvas hidden through Update. Exiting hides both canvases.
/// </summary>
public class OnTriggerShowAdCanvasTreasure : MonoBehaviour
{

    [SerializeField] private GameObject AdCanvas;
    [SerializeField] private GameObject NoNetworkAdCanvas;
    [SerializeField] private Chest _chest;
    public bool StopShowCanvas = true;

    private void Update()
    {
        if (!StopShowCanvas)
        {
            AdCanvas.SetActive(false);
        }
    }



    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" && StopShowCanvas)
        {
            // A player who enters before collecting the treasure hears no sound, even if they
            // collect it while still inside.
            if (_chest.treasureCollected)
            {
                AudioManager.instance.PlaySound("AdBonusCanvasShow");
            }
            
        }
    }
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                // The offline notice also waits for the treasure, but unlike the ad canvas it
                // ignores StopShowCanvas.
                if (_chest.treasureCollected)
                {
                    NoNetworkAdCanvas.SetActive(true);
                    AdCanvas.SetActive(false);
                }
                
            }

            else if (StopShowCanvas && _chest.treasureCollected)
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
