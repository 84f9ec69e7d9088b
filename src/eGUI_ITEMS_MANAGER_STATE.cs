/*
 * Phases of an items manager: entering, settled, exiting and exit complete.
 */
using UnityEngine;

public enum eGUI_ITEMS_MANAGER_STATE
{
	Enter,
	Settled,
	Exiting,
	ExitComplete
}
