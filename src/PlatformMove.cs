/*
 * Lowers its platform toward a point once a rope is cut. References missing in the Inspector are
 * found by tag; while the rope script reports Cut, this sets StopCut and moves the platform each
 * frame.
 */
using UnityEngine;

public class PlatformMove : MonoBehaviour
{
    public GameObject PDonw;
    public Transform PointDown;

    public GameObject Platform;

    public RopeCutterWithPlatfromFallTrigger RefScript;

    public float speed = 1f;

    void Awake()
    {
        
        if(RefScript == null)
        {
            RefScript = GameObject.FindGameObjectWithTag("KillRopeObject").GetComponent<RopeCutterWithPlatfromFallTrigger>();
        }

        Platform = this.gameObject;
    }
    void Update()
    {
        // PointDown is taken lazily from PDonw, which is looked up when empty.
        if(PointDown == null)
        {
            if(PDonw == null)
                PDonw = GameObject.FindGameObjectWithTag("PointDown");
            PointDown = PDonw.transform; 
        }

        if(RefScript.Cut)
        {
            RefScript.StopCut = true;
            // MoveTowards never overshoots: at speed 1 the platform moves 1 unit per second and
            // stops exactly on PointDown.
            Platform.transform.position = Vector3.MoveTowards(Platform.transform.position, PointDown.position, speed * Time.deltaTime);
        }
        
    }
}
