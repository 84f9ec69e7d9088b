using UnityEngine;

/// <summary>
/// Lives on the object named "ScreenManagerHandler". Only the screen managers of the named groups take
/// input; the others have theirs switched off.
/// </summary>
public class ScreenManagerHandler : MonoBehaviour
{
	public void SetActiveScreenManagerGroup(string[] groups)
	{
		foreach (ScreenManager tManager in ScreenManager.allScreenManagers())
		{
			if (System.Array.IndexOf(groups, tManager._screenManagerGroup) >= 0)
			{
				tManager.EnableInput();
			}
			else
			{
				tManager.DisableInput();
			}
		}
	}
}
