/*
 * Two behaviours: one pushes a Rigidbody once at start with direction times strength; the other
 * turns its transform steadily about a local axis.
 */
using UnityEngine;

public class FairyMeteorAddForceDemo : MonoBehaviour
{
	public int strength;
	public Vector3 direction;
	
	protected Rigidbody rgbd;
	
	public void Awake()
	{
		rgbd = this.GetComponent<Rigidbody>();
	}
	
	public void Start()
	{
		rgbd.AddForce(direction*strength);
	}
	
}
public class Spin : MonoBehaviour
{
	public Vector3 localAxis;
	protected float turnDegPerFrame;
	public float turnDegPerSec = 360.0f;
	
	public void Start()
	{
	}
	
	public void Update()
	{
		// At 360 degrees per second and 60 fps this is 6 degrees per frame.
		turnDegPerFrame = turnDegPerSec*Time.deltaTime;
		this.transform.Rotate(localAxis, turnDegPerFrame);
	}
}
