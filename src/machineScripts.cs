/*
 * Launches practice balls on a timer. Update counts elapsed time and calls generateBall each time
 * the count reaches generationTime. generateBall spawns a ball, aims it at a random x between x1
 * and x2 on the ground at z = 0, and hands it to userInput. Disabling this component stops Update,
 * which is how play is paused.
 */
using UnityEngine;

public class machineScripts : MonoBehaviour 
{	
	public GameObject machineBall;
	public Vector3 machineBallGenerationPos;
	
	
	public GameObject target;
	
	Vector3 pos;
	Vector3 dir1;
	Vector3 dir;
	float angle1;
	float range;
	float launchAngle;
	public float x1;
	public float x2;
	public float generationTime;
	
	public Vector3 ballvelocityMachine;
	public Vector3 ballpositionAISide;
	
	public static machineScripts instance;
	Vector3 randomPosition; 
	public float generationDifference;
	public int ballNo;			//machineBall count
	public int previousBallNo;
	
	public Vector3 cameraMoveZpos;


	// Use this for initialization	
	void Start () 
	{
		instance = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The timer is reset to 0 rather than reduced, so any time past generationTime is dropped.
		generationDifference += Time.deltaTime;
		if(generationDifference >= generationTime)
		{
			generateBall ();
			generationDifference = 0.0f;
		}
	}

	public void generateBall()
	{
		ballNo=ballNo+1;
		previousBallNo = ballNo-1;
		target = Instantiate(machineBall,machineBallGenerationPos,Quaternion.identity)as GameObject;
		randomPosition = new Vector3(Random.Range(x1,x2),0.0f,0.0f);
		// Random.Range with int arguments excludes its maximum, so the elevation is always 7
		// degrees.
		launchAngle = Random.Range(7,8); 
		dir=(randomPosition-target.transform.position).normalized; 
		pos=new Vector3(randomPosition.x, target.transform.position.y,randomPosition.z);
		dir1=(pos-target.transform.position).normalized;
		// With the spawn point above the ground, angle1 is the depression angle from the spawn
		// point to the target.
		angle1=Vector3.Angle(dir1,dir);
		range = Vector3.Distance(target.transform.position,randomPosition);
		
		// Launch speed comes from the range equation for a point below the launch height: v² =
		// R·g·cos²β / (sin(2θ+β) + sin β), where R is the straight-line distance, θ is launchAngle
		// and β is angle1.
		float forCal = range*Mathf.Abs(Physics.gravity.y)*Mathf.Cos(angle1 * Mathf.Deg2Rad)*Mathf.Cos(angle1 * Mathf.Deg2Rad);
		float angleFactor = Mathf.Sin(Mathf.Deg2Rad*((2*launchAngle)+angle1))+Mathf.Sin(angle1*Mathf.Deg2Rad);
		float launchSpeed = Mathf.Sqrt(forCal/angleFactor);
		
		target.rigidbody.isKinematic = false;
		target.rigidbody.useGravity=true;
		
		float ang = Vector3.Angle(Vector3.forward,dir1);	
		// The sign of the cross product's y component turns the unsigned angle into a left or
		// right yaw.
		ang = Vector3.Cross(Vector3.forward,dir1).y > 0 ? ang : -ang;
		
		// Rotating forward by -launchAngle about x tilts the vector upward; the yaw then turns it
		// toward the target.
		Vector3 vel = Quaternion.Euler(-launchAngle,0,0)*Vector3.forward;
		vel = Quaternion.Euler(0,ang,0)*vel;
		target.rigidbody.velocity =vel *launchSpeed;

		ballvelocityMachine = target.rigidbody.velocity;
		userInput.instance.AssignNewBall1(target);
	}
}
