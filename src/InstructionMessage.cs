using UnityEngine;

/// <summary>
/// The coach's message tables. Messages are picked with Random.Range(0,5), so each table needs at least
/// five entries.
/// </summary>
public class InstructionMessage : MonoBehaviour
{
	public static InstructionMessage instance;
	public string[] challengerAlertMsg;
	public string[] pointSetLostMsg;
	public string[] pointSetWinMsg;
	public string[] tournamentGameLostMsg;
	public string[] tournamentGameWinMsg;
	public string[] hittingOutsideMsg;
	public string[] netCollisionMsg;

	void Awake()
	{
		instance = this;
	}
}
