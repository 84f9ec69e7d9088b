using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The AI opponent on court. The ball and input scripts hand it the points where it could meet the
/// ball; it runs toward one at its speed (lowered by lost stamina) and, if it is there when the ball
/// passes, returns the ball into the player's half. A ball it can't reach goes on, and the ball
/// script decides the point. Its body is kinematic: FixedUpdate moves it by rigidbody.velocity, so
/// setting that to aiDefaultVelocity stops it and disabling this component freezes it.
/// </summary>
public class AIController : MonoBehaviour
{
	public static AIController instance;
	public string AIName;
	public float AIStamina = 100;
	public float pointStamina = 100;
	// True while the AI has no ball to return.
	public bool triggerFlagStatus = true;
	// Speed of the current run; 0 while standing.
	public float appliedAISpeed;
	public Vector3 aiDefaultVelocity;
	public List<Vector3> selectedhitPos = new List<Vector3>();
	public List<float> selectedhitTime = new List<float>();
	public List<Vector3> selectedhitPosUserInput = new List<Vector3>();
	public List<float> selectedhitTimeUserInput = new List<float>();
	// Set per opponent by AIManager.
	public float aiSpeed = 5f;
	public float faultChance = 0.1f;
	// Sideways distance at which the racket still meets the ball, and the heights it can play.
	public float reach = 1.2f;
	public float maxHitHeight = 3f;
	// Flight times of a return and of a serve; where returns land in the player's half.
	public float returnTime = 1.2f;
	public float serveTime = 1.1f;
	public Vector4 returnArea = new Vector4(-3f, 0f, 3f, 4f);
	private Vector3 mTarget;
	private GameObject mServeBall;

	void Awake()
	{
		instance = this;
		rigidbody.isKinematic = true;
		rigidbody.useGravity = false;
	}

	void FixedUpdate()
	{
		// Runs toward the target and stops on it.
		Vector3 tVelocity = rigidbody.velocity;
		if (tVelocity != Vector3.zero)
		{
			Vector3 tStep = tVelocity * Time.deltaTime;
			Vector3 tLeft = new Vector3(mTarget.x - transform.position.x, 0f, mTarget.z - transform.position.z);
			if (tLeft.magnitude <= tStep.magnitude)
			{
				transform.position = new Vector3(mTarget.x, transform.position.y, mTarget.z);
				rigidbody.velocity = aiDefaultVelocity;
			}
			else
			{
				transform.position += tStep;
			}
		}
		if (!triggerFlagStatus)
		{
			checkReturn();
		}
	}

	/// <summary>
	/// Returns the player's ball when it reaches the AI's line within reach; once it has passed, the
	/// AI gives up on it.
	/// </summary>
	void checkReturn()
	{
		trainingBallScript tBall = trainingBallScript.instance;
		if (tBall == null || tBall.senderPlayer != trainingBallScript.scoreEnum.scorePlayer || tBall.coroutineflag)
		{
			return;
		}
		Vector3 tPos = tBall.transform.position;
		if (tPos.z < transform.position.z)
		{
			return;
		}
		triggerFlagStatus = true;
		if (Mathf.Abs(tPos.x - transform.position.x) <= reach && tPos.y > 0f && tPos.y <= maxHitHeight)
		{
			Vector3 tLand = new Vector3(Random.Range(returnArea.x, returnArea.z), 0.2f, Random.Range(returnArea.y, returnArea.w));
			strike(tBall.gameObject, tLand, returnTime);
			tBall.serveFind(trainingBallScript.serveOnOff.serveOff);
		}
	}

	/// <summary>
	/// Sends the ball to land on the point after the given time, and hands it to the player.
	/// </summary>
	void strike(GameObject ball, Vector3 land, float time)
	{
		Rigidbody tBody = ball.rigidbody;
		Vector3 tFrom = ball.transform.position;
		tBody.isKinematic = false;
		tBody.useGravity = true;
		tBody.velocity = new Vector3((land.x - tFrom.x) / time, (land.y - tFrom.y) / time - 0.5f * Physics.gravity.y * time, (land.z - tFrom.z) / time);
		trainingBallScript tScript = ball.GetComponent<trainingBallScript>();
		tScript.scoreFind(trainingBallScript.scoreEnum.scoreAI);
		tScript.reflectionflag = false;
		userInput.instance.AssignNewBall1(ball);
		SoundManager.instance.AIBallReturnEvent(tFrom, 1f);
		rigidbody.velocity = aiDefaultVelocity;
	}

	/// <summary>
	/// Runs toward the point at the speed its stamina leaves.
	/// </summary>
	void runTo(Vector3 point)
	{
		mTarget = new Vector3(point.x, transform.position.y, point.z);
		appliedAISpeed = aiSpeed * AIStamina / 100f;
		Vector3 tWay = mTarget - transform.position;
		rigidbody.velocity = tWay.magnitude > 0f ? tWay.normalized * appliedAISpeed : aiDefaultVelocity;
	}

	/// <summary>
	/// The first point it can reach in time, else the last one offered.
	/// </summary>
	Vector3 choosePoint(List<Vector3> points, List<float> times)
	{
		for (int i = 0; i < points.Count; i++)
		{
			Vector3 tWay = new Vector3(points[i].x - transform.position.x, 0f, points[i].z - transform.position.z);
			if (tWay.magnitude - reach <= aiSpeed * AIStamina / 100f * times[i])
			{
				return points[i];
			}
		}
		return points[points.Count - 1];
	}

	public void aiServe(GameObject ball)
	{
		// The serve must land in the box diagonal to the server, on the player's side, and far
		// enough from the net that its arc from the serving height clears it.
		Vector3 tServe = ballGenerator.instance.aiServePosition;
		float tSide = tServe.x > 0 ? -1f : 1f;
		Vector3 tLand = new Vector3(tSide * Random.Range(0.5f, 3.5f), 0.2f, Random.Range(tServe.z - 17f, tServe.z - 15f));
		if (Random.value < faultChance)
		{
			tLand.z = tServe.z - 19f;
		}
		trainingBallScript tScript = ball.GetComponent<trainingBallScript>();
		tScript.serveFind(trainingBallScript.serveOnOff.serveOn);
		strike(ball, tLand, serveTime);
		SoundManager.instance.ShotEvent(3, ball.transform.position);
	}

	public void setaiservePosition(Vector3 position)
	{
		rigidbody.velocity = aiDefaultVelocity;
		transform.position = new Vector3(position.x + 0.5f, transform.position.y, position.z);
	}

	public void resetaiPosition()
	{
		rigidbody.velocity = aiDefaultVelocity;
		appliedAISpeed = 0f;
		triggerFlagStatus = true;
		transform.position = gameManager.instance.aiPositionGameManager;
	}

	public void aiMovementServe(Vector3 hitPosition, float time, Vector3 dropPoint)
	{
		// A ball stopped by the net has no path to meet.
		if (float.IsNaN(hitPosition.x) || float.IsInfinity(time))
		{
			return;
		}
		runTo(hitPosition);
		triggerFlagStatus = false;
	}

	public void aimovementBall(Vector3 dropPoint)
	{
		// A ball landing beyond the baseline is left to go out.
		if (dropPoint.z > 20f)
		{
			rigidbody.velocity = aiDefaultVelocity;
			return;
		}
		runTo(choosePoint(selectedhitPos, selectedhitTime));
		triggerFlagStatus = false;
	}

	public void aiMovement(Vector3 dropPoint)
	{
		// Starts running as the player hits; the bounce decides whether it plays the ball.
		runTo(choosePoint(selectedhitPosUserInput, selectedhitTimeUserInput));
	}
}
