/*
 * Runs one tournament session. CreateTournament spawns the bracket camera for the chosen type,
 * then Update waits until the bracket handler has registered itself and starts it once. Around
 * each match the player plays, the bracket is hidden and then shown again. Results come back
 * through OnPlayerProgressMatch or OnPlayerLostMatch. The end of a bracket, won or lost, reaches
 * OnTournamentComplete, which tears everything down, fires the matching callback and opens a win
 * or lost screen whose home buttons are handled by SubScreenDelegate.
 */
using UnityEngine;

public class TournamentDelegate : MonoBehaviour {

	public delegate void ontournamentComplete();

	public ontournamentComplete tournamentcompleteCallBack;
	public ontournamentComplete tournamentLostCallBack;

	public GameObject[] _TournamentCameras;
	public int _TournamentType;
	public TournamentHandler _TournamentHandlerScr;
	
	GameObject mCurCamObject;

	private bool mbPlayerLost;
	
	string currentOpponent = "NoOpponent";

	/// <summary>
	/// False means the handler still needs Init. CreateTournament clears it, and Init sets it once
	/// the handler is present.
	/// </summary>
	bool mbInit = true;	

	public ScreenManager mainScreenManager;
	public GameObject _SubScreenManagerPrefab;
	private ScreenManager mSubScreenManager;
	
	private int misetCount;

	public void CreateTournament()
	{
		gameManager.instance.tournamentNumPlayed++;
		// A new bracket starts with no loss and no opponent set up yet.
		mbPlayerLost = false;
		currentOpponent = "NoOpponent";
		// Any other type spawns no camera and does not queue Init.
		if(_TournamentType == 0)
		{
			mCurCamObject = Instantiate(_TournamentCameras[0]) as GameObject;
			mCurCamObject.GetComponent<TournamentCamera>()._TournamentDelegate = this;
			misetCount = TournamentManager.instance.TournamentStatusData[0]._iSetOfMatch;
			mbInit = false;
		}
		else if (_TournamentType == 1)
		{
			mCurCamObject = Instantiate(_TournamentCameras[1]) as GameObject;
			mCurCamObject.GetComponent<TournamentCamera>()._TournamentDelegate = this;
			misetCount = TournamentManager.instance.TournamentStatusData[1]._iSetOfMatch;
			mbInit = false;
		}
	}
	
	public void destroyTournament(){
		if(mCurCamObject != null){
			Destroy(mCurCamObject);
			mCurCamObject = null;
		} 

		if(_TournamentHandlerScr){
			Destroy(_TournamentHandlerScr.gameObject);
			_TournamentHandlerScr = null;
		}
	}
	
	
	void Start()
	{
	}
	
	
	/// <summary>
	/// Starts match setup only when the opponent differs from the last one set up, so refreshing
	/// the same pending match twice does not set it up again.
	/// </summary>
	public void OnMatchBetweenPlayerAndAIType (string pAIType)
	{
		if(currentOpponent != pAIType){
			gameManager.instance.tournamentMode(pAIType,misetCount);
			currentOpponent = pAIType;
		}
	}

	public void onPlay()
	{
		if(mCurCamObject != null)
		{
			mCurCamObject.SetActive(false);
		}
		if(_TournamentHandlerScr != null)
		{
			_TournamentHandlerScr.gameObject.SetActive(false);
		}
	}
	
	public void OnPlayerProgressMatch()
	{
		if(mCurCamObject != null)
		{
			mCurCamObject.SetActive(true);
		}
		if(_TournamentHandlerScr != null)
		{
			_TournamentHandlerScr.gameObject.SetActive(true);
			_TournamentHandlerScr.PlayerWon();
		}
	}
	
	/// <summary>
	/// A loss ends the whole bracket at once without recording the match result in the handler; the
	/// flag makes OnTournamentComplete take the lost branch.
	/// </summary>
	public void OnPlayerLostMatch()
	{
		if(mCurCamObject != null)
		{
			mCurCamObject.SetActive(true);

		}
		
		if(_TournamentHandlerScr != null)
		{
			_TournamentHandlerScr.gameObject.SetActive(true);
			mbPlayerLost = true;
			OnTournamentComplete();
		}
	}
	
	
	/// <summary>
	/// Polled from Update. It succeeds only after the handler's Start has assigned
	/// _TournamentHandlerScr.
	/// </summary>
	void Init()
	{
		if(_TournamentHandlerScr != null)
		{	
			_TournamentHandlerScr.Init();
			mbInit = true;
		}
	}
	
	public void SubScreenDelegate(GUIItem item){
		if(item.name == "HomeButtonWinT1" || item.name == "HomeButtonLostT1"){
			GameObject trainingBall;
			trainingBall =  GameObject.Find("trainingBall(Clone)");
			gameManager.instance.ballPauseState = null;
			if(trainingBall != null)
				Destroy(trainingBall);
			mainScreenManager.LoadScreen("HomeScreenButton");
			
			GUICamRot.instance.enabled = true;
			
			if(mSubScreenManager)
				mSubScreenManager.closeScreenManager();
			// Undoes the DisableInput done when the result screen opened.
			mainScreenManager.EnableInput();
		}
	}
	
	public void OnTournamentComplete()
	{
		destroyTournament();
		// Removes every object tagged CrossObj so no markers outlive the bracket.
		GameObject[] currentObj = GameObject.FindGameObjectsWithTag("CrossObj");
		
		foreach (GameObject outgoingObj in currentObj) {
			Destroy(outgoingObj);
		}
		

		mainScreenManager.DisableInput();
		string scrName = "Tournament1WinScreen";

		if(!mbPlayerLost){
			scrName = "Tournament1WinScreen";
			if(tournamentcompleteCallBack != null){
				tournamentcompleteCallBack();
			}
			TournamentManager.instance.setTournamentStatus();
		}
		else{
			scrName = "Tournament1LostScreen";

			if(tournamentLostCallBack != null){
				tournamentLostCallBack();
			}
		}
		
		// The result screen runs under its own ScreenManager, opens on scrName and reports its
		// item presses to SubScreenDelegate.
		GameObject subScreenObj = Instantiate(_SubScreenManagerPrefab) as GameObject;
		mSubScreenManager = subScreenObj.GetComponent<ScreenManager>();
		mSubScreenManager.defaultScreen = scrName;
		mSubScreenManager.subScreenDelegate = SubScreenDelegate;
	}
	
	void Update () {
		if(!mbInit)
		{
			Init();
		}
	}
}
