/*
 * Scene-wide holder of the settings for each tournament and of the selected index;
 * setTournamentStatus pays out a won tournament and marks it achieved.
 */
using UnityEngine;


public class TournamentManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so the last instance to wake is the one other scripts reach.
	/// </summary>
	public static TournamentManager instance;
	
	int miselectedTournament;

	public gameManager _sgameManager;
	public dataStorageInDeviceManager _sdataStorageInDeviceManager;

	GUIItemsManager _manager;

	public GameObject scorePopUp;
	public GameObject achievementPopUp;

	[System.Serializable]
	public class TournamentStatus{

		public enum tournamentStatus{
			UnAchived,
			Achieved
		}
		
		public tournamentStatus tournamentStatusType;
		public string _sName;
		public int _iSetOfMatch;
		public int _iWinningAmountFirst;
		public int _iWinningAmountAlreadywin;
		public int _iEnterCost;
		public Texture _tTournamentNmaeTexture;
	}
	public TournamentStatus[] TournamentStatusData;
	
	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Counts the win, then pays out the selected entry. The first win flips UnAchived to Achieved
	/// and pays _iWinningAmountFirst; later wins pay _iWinningAmountAlreadywin. Each payout is
	/// added to both rewardCoin and TotalCoin. For example, with 500 and 100, the first win adds
	/// 500 and every later one adds 100.
	/// </summary>
	public void setTournamentStatus()
	{
		_sgameManager.tournamentWinCount ++;
		_sgameManager.totalGameWin++;
		if (TournamentStatusData[SelectedTournamentIndex].tournamentStatusType == TournamentStatus.tournamentStatus.UnAchived){
			TournamentStatusData[SelectedTournamentIndex].tournamentStatusType = TournamentStatus.tournamentStatus.Achieved;
			_sgameManager.rewardCoin += TournamentStatusData[SelectedTournamentIndex]._iWinningAmountFirst;
			_sgameManager.TotalCoin += TournamentStatusData[SelectedTournamentIndex]._iWinningAmountFirst;
			
		}else if (TournamentStatusData[SelectedTournamentIndex].tournamentStatusType == TournamentStatus.tournamentStatus.Achieved){
			_sgameManager.rewardCoin += TournamentStatusData[SelectedTournamentIndex]._iWinningAmountAlreadywin;
			_sgameManager.TotalCoin += TournamentStatusData[SelectedTournamentIndex]._iWinningAmountAlreadywin;
		}
		
		_sdataStorageInDeviceManager.DataFromDevice(false);
	}
	
	/// <summary>
	/// Must be a valid index into TournamentStatusData before setTournamentStatus runs.
	/// </summary>
	public int SelectedTournamentIndex
	{
		get{return miselectedTournament;}
		set{miselectedTournament = value;}
	}
	
	
}
