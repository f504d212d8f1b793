/*
 * Builds a rope 0.8 s after being enabled: spawns links children, hinges each to the previous body
 * starting at hook, and gives the last to the Weight found by the FPlatform tag.
 */
using UnityEngine;
public class Rope1 : MonoBehaviour
{
    public Rigidbody2D hook;
    public GameObject linkPrefab;
    public Weight weigth;
    public int links = 7;
    void OnEnable()
    {
        Invoke("GenerateRope", .8f);
        
    }
    private void Start()
    {
        
    }

    void Update()
    {
       
        if (weigth == null) { weigth= GameObject.FindGameObjectWithTag("FPlatform").GetComponent<Weight>(); }
        

    }
    private void Asign()
    {
        
       Debug.Log("AssigenForRope");
    }
    void GenerateRope()
    {
        Rigidbody2D prevRB = hook;
        for(int i = 0; i < links; i++)
        {
            GameObject newlink= Instantiate(linkPrefab, transform);//instantiate link
            HingeJoint2D joint = newlink.GetComponent<HingeJoint2D>();//get hinge script
            joint.connectedBody = prevRB;//set prev rb
            // With links = 7, links 0 to 5 anchor the next link and link 6 goes to ConnectRopeEnd.
            if(i < links - 1)
            {
                prevRB = newlink.GetComponent<Rigidbody2D>();
            }
            else { weigth.ConnectRopeEnd(newlink.GetComponent<Rigidbody2D>()); }
        }
    }
}
