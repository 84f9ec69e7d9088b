/*
 * Runs the base GUIItemsManager setup on Start and adds nothing else.
 */
using UnityEngine;

public class AchievementScreenGUIItemsManager : GUIItemsManager
{

	void Start ()
	{
		Init();
	}
	
}
