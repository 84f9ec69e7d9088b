using UnityEngine;

/// <summary>
/// Creates and holds the current AI opponent.
/// </summary>
public class AIManager : MonoBehaviour
{
	public static AIManager instance;
	public GameObject ai;

	void Awake()
	{
		instance = this;
	}

	public void generateAI(string aiName)
	{
	}
}
