/*
 * Three serializable tables of achievements: streaks, scores and exact scores. Each entry holds a
 * name, a threshold and its earned status. The class holds only data, and its arrays start empty
 * until they are set on the component.
 */
using UnityEngine;

/// <summary>
/// The three achievement tables (streaks, scores, exact scores); dataStorageInDeviceManager saves and
/// loads whether each one is earned.
/// </summary>
public class AchievementScript : MonoBehaviour
{
	[System.Serializable]
	public class AchievementDataStreak
	{
		/// <summary>
		/// notearned is the first value, so a new entry starts as not earned.
		/// </summary>
		public enum achievement
		{
			notearned,
			earned
		}
		public string _sName;
		public int _iStreak;
		public achievement achievementEarnedStatus;
	}

	[System.Serializable]
	public class AchievementDataScore
	{
		public enum achievement
		{
			notearned,
			earned
		}
		public string _sName;
		public int _iScore;
		public achievement achievementEarnedStatus;
	}

	[System.Serializable]
	public class AchievementDataExactScore
	{
		public enum achievement
		{
			notearned,
			earned
		}
		public string _sName;
		public int _iExactScore;
		public achievement achievementEarnedStatus;
	}

	/// <summary>
	/// An empty table, not null, lets a loop over it simply do nothing.
	/// </summary>
	public AchievementDataStreak[] achievementDatastreak = new AchievementDataStreak[0];
	public AchievementDataScore[] achievementDatascore = new AchievementDataScore[0];
	public AchievementDataExactScore[] achievementDataexactscore = new AchievementDataExactScore[0];
}
