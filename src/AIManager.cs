using UnityEngine;

/// <summary>
/// Creates and holds the current AI opponent. Every opponent is made from gameManager's AI prefab;
/// its name picks its running speed, serve faults and picture from _AIData (unknown names get
/// _defaultData).
/// </summary>
public class AIManager : MonoBehaviour
{
	[System.Serializable]
	public class AIData
	{
		public string AIName;
		// Running speed in units per second at full stamina.
		public float speed = 5f;
		// Chance that a serve misses the box.
		public float faultChance = 0.1f;
		public Texture picture;
	}

	public static AIManager instance;
	public GameObject ai;
	public AIData[] _AIData;
	public AIData _defaultData;

	void Awake()
	{
		instance = this;
	}

	public void generateAI(string aiName)
	{
		AIData tData = _defaultData;
		foreach (AIData tEntry in _AIData)
		{
			if (tEntry.AIName == aiName)
			{
				tData = tEntry;
			}
		}
		gameManager tGame = gameManager.instance;
		ai = Instantiate(tGame.tournamentAIPrefab, tGame.aiPositionGameManager, Quaternion.identity) as GameObject;
		AIController tController = ai.GetComponent<AIController>();
		tController.AIName = aiName;
		tController.aiSpeed = tData.speed;
		tController.faultChance = tData.faultChance;
		tGame.AIname = aiName;
		tGame.AIpic = tData.picture;
	}
}
