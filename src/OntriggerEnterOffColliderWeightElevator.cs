/*
 * Start disables both side bars and gathers the capsule colliders on Box1 and Box2. A
 * "TwoTrigElev"-tagged collider entering this trigger sets active. From then on, every frame eases
 * BoxSeperator toward PointDown and enables the gathered colliders.
 */
using UnityEngine;

public class OntriggerEnterOffColliderWeightElevator : MonoBehaviour
{
    public Collider2D SideBar1;
    public Collider2D SideBar2;
    bool active;

    public Transform PointDown;
    public GameObject BoxSeperator;
    [SerializeField] GameObject Box1, Box2;

    [SerializeField] CapsuleCollider2D[] myColliders;
    [SerializeField] CapsuleCollider2D[] myColliders1;
    public float speed = 0.5f;
    // Start is called before the first frame update
    void Start()
    {
        SideBar1.enabled = false;
        SideBar2.enabled = false;
        // These calls replace any colliders assigned in the inspector with those found on the
        // boxes at start.
        myColliders = Box1.GetComponents<CapsuleCollider2D>();
        myColliders1 = Box2.GetComponents<CapsuleCollider2D>();

    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "TwoTrigElev")
        {
            SideBar1.enabled = false;
            SideBar2.enabled = false;
            // No shown code clears active, so the movement continues once this trigger has fired.
            active = true;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (active)
        {
            
            BoxSeperator.transform.position = Vector3.Lerp(BoxSeperator.transform.position, PointDown.position, Time.deltaTime * speed);
            // The colliders are enabled again on every active frame, not once.
            foreach (CapsuleCollider2D col in myColliders)
            {
                col.enabled = true;
            }

            foreach (CapsuleCollider2D col in myColliders1)
            {
                col.enabled = true;
            }
        }
    }
}
