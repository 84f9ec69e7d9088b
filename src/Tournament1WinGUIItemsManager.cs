/*
 * Fills the win screen with the selected tournament's first-place reward and the current coin
 * total, then hands every selection made while settled to the screen manager's subScreenDelegate
 * when one is set.
 */
using UnityEngine;

public class Tournament1WinGUIItemsManager : GUIItemsManager {
	public GUIItemText _gRewardCoinObj;
	public GUIItemText _gCoinObj;
	// Use this for initialization
	void Start () {
		Init();
		_gRewardCoinObj.guiText.text = TournamentManager.instance.TournamentStatusData[TournamentManager.instance.SelectedTournamentIndex]._iWinningAmountFirst.ToString();
		_gCoinObj.guiText.text = gameManager.instance.TotalCoin.ToString();
	}
	
	
	public override void OnSelectedEvent(GUIItem item){
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager.subScreenDelegate != null){
			_screenManager.subScreenDelegate(item);
		}
	}
	
}
