/*
 * At startup, builds a chain of hinged link instances, each joined to the previous body starting
 * from the hook, and hands the last link's body to the weight.
 */
using UnityEngine;

public class Rope : MonoBehaviour
{

    public Rigidbody2D hook;
    public GameObject linkPrefab;
    public Weight weigth;

    public int links = 7;

    void Start()
    {
        GenerateRope();
    }


    public void GenerateRope()
    {
        Rigidbody2D previousRB = hook;

        for (int i = 0; i < links; i++)
        {
            GameObject link = Instantiate(linkPrefab, transform);
            HingeJoint2D joint = link.GetComponent<HingeJoint2D>();

            joint.connectedBody = previousRB;

            // With 7 links, links 0 to 5 become the next anchor and link 6 goes to the weight.
            // With zero links the loop never runs and the weight is never connected.
            if (i < links - 1)
            {
                previousRB = link.GetComponent<Rigidbody2D>();
            }

            else
            {
                weigth.ConnectRopeEnd(link.GetComponent<Rigidbody2D>());
            }
        }
    }
}
