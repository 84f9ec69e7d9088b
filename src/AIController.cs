using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The AI opponent on court.
/// </summary>
public class AIController : MonoBehaviour
{
	public static AIController instance;
	public string AIName;
	public float AIStamina = 100;
	public float pointStamina = 100;
	public bool triggerFlagStatus;
	public float appliedAISpeed;
	public Vector3 aiDefaultVelocity;
	public List<Vector3> selectedhitPos = new List<Vector3>();
	public List<float> selectedhitTime = new List<float>();
	public List<Vector3> selectedhitPosUserInput = new List<Vector3>();
	public List<float> selectedhitTimeUserInput = new List<float>();

	public void aiServe(GameObject ball)
	{
	}

	public void setaiservePosition(Vector3 position)
	{
	}

	public void resetaiPosition()
	{
	}

	public void aiMovementServe(Vector3 hitPosition, float time, Vector3 dropPoint)
	{
	}

	public void aimovementBall(Vector3 dropPoint)
	{
	}

	public void aiMovement(Vector3 dropPoint)
	{
	}
}
