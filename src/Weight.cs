 /*
  * Hangs this body from a rope end with a hinge, carries the player while they touch it, and
  * freezes the body when it touches Acid.
  */
 using UnityEngine;
 
 public class Weight : MonoBehaviour
 {
     public GameObject b;
     public float distanceFromChainEnd = .6f;
     private void Awake()
     {
         b = gameObject;
     }
 
     public void ConnectRopeEnd(Rigidbody2D endRB)
     {
         // Each call adds another HingeJoint2D; auto-configure is off so the anchors set below are
         // kept.
         var hinge = gameObject.AddComponent<HingeJoint2D>();
         hinge.autoConfigureConnectedAnchor = false;
         hinge.connectedBody = endRB;
         hinge.anchor = Vector2.zero;
         // With the default 0.6, this pins this body's origin to (0, -0.6) in endRB's local space.
         hinge.connectedAnchor = new Vector2(0, -distanceFromChainEnd);
     }
 
     void OnCollisionEnter2D(Collision2D other)
     {
         if (other.gameObject.tag == "Player")
         {
             other.transform.parent = transform;
         }
     }
     void OnCollisionExit2D(Collision2D other)
     {
         if (other.gameObject.tag == "Player")
         {
             other.transform.SetParent(null);
         }
     }

     void OnTriggerEnter2D(Collider2D other)
     {
         if (other.tag == "Acid")
         {
             b.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
         }
     }
 }
