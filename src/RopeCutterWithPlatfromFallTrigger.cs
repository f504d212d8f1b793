/*
 * When a Link-tagged collider enters, destroys that link and, unless StopCut is set, raises Cut
 * and sets myRB's gravity scale to 0.
 */
using UnityEngine;

public class RopeCutterWithPlatfromFallTrigger : MonoBehaviour
{
    public bool Cut;
    public bool StopCut;
    public Rigidbody2D myRB;


    // Start is called before the first frame update
    private void Start()
    {
        Cut = false;
    }
    private void OnEnable()
    {
        // Looks up the FPlatform-tagged body only when none was assigned in the inspector.
        if (myRB == null) { myRB = GameObject.FindGameObjectWithTag("FPlatform").GetComponent<Rigidbody2D>(); }
    }
    private void OnTriggerEnter2D(Collider2D cut)
    {

        if (cut.tag == "Link")
        {
            Destroy(cut.gameObject);
            CutProcess();
           
        }
    }
    void CutProcess()
    {
        if (!StopCut)
        {
            Cut = true;
            myRB.gravityScale = 0;
        }
            
    }
}
