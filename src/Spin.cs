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
		// One force pushes once at Start, along direction scaled by strength.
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
		// The step is computed once from Start's deltaTime and reused every frame.
		turnDegPerFrame = turnDegPerSec*Time.deltaTime;
	}
	
	public void Update()
	{
		this.transform.Rotate(localAxis, turnDegPerFrame);
	}
}
