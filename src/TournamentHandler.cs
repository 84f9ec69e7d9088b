/*
 * Drives an eight-entrant knockout bracket held as string keys in mData: an entrant number for
 * each preliminary slot and an outcome code for each match (0 undecided, 1 first entrant won, 2
 * second won, 3 active). moveToNextMatchWithWinner stores a result and activates the next match in
 * matchSet1, then matchSet2, then matchSet3. refresh pushes the data onto the section objects, and
 * the active match reports its entrants back through setPlayer1And2. A match involving "Player"
 * goes to the delegate to be played, while any other is decided at random at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class TournamentHandler : MonoBehaviour {

	public TournamentDelegate _delegate;	
	public TournamentSectionObject[] Preliminary;
	public TournamentSectionObject[] matchSet1;
	public TournamentSectionObject[] matchSet2;
	public TournamentSectionObject[] matchSet3;
	
	public string[] PlayerNames;
	public Material[] _CharacterMaterial;
	
	private Dictionary<string,int> mData;
	private TournamentSectionObject mCurMatch;
	private string mCurMatchName;
	
	/// <summary>
	/// Count of matches already activated in each round. The counts only grow, so each handler runs
	/// one bracket.
	/// </summary>
	private int  matchIndex1;
	private int  matchIndex2;
	private int  matchIndex3;
	
	private int mPlayer1Tag;
	private int mPlayer2Tag;
	
	public GameObject nextbutton;

	public CScrollerScr _ScrollScr;
	
	private bool mbShouldInit = false;
	/// <summary>
	/// Which entrant slot, 1 or 2, the player holds in the current match; PlayerWon and PlayerLost
	/// turn it into a winner code.
	/// </summary>
	private int PlayerPos = 1;

	private string mstrPlayer1 = string.Empty;
	private string mstrPlayer2 = string.Empty;
	
	// Use this for initialization
	void Start () {
	
		
		if(mData == null)
		{
			createRandomData();	
		}
		
		if(_delegate != null)
		{
			_delegate._TournamentHandlerScr = this;
		}
	}
	
	void createRandomData()
	{
		int[] temp = new int[8]; 
		
		for (int i = 0; i < temp.Length; i++)
		{
			temp[i] = i+1;	
		}
		
	
		for (int i = 0; i < temp.Length; i++) 
		{
			for (int pos = 0; pos < temp.Length; pos ++)
			{
				// Random.Range(1, 8) yields 1 to 7 and pos 0 is skipped, so temp[0] stays 1. Slot
				// player_1 therefore always holds entrant 1, whose material gets the player's
				// picture.
				int  _indexToSwap = Random.Range(1, temp.Length);
				if(pos != _indexToSwap && pos != 0)
				{
					int orig = temp[pos];
					temp[pos] = temp[_indexToSwap];	
					temp[_indexToSwap] = orig;		
				}
			}
		}
		
		mData = new Dictionary<string, int>();
		
		mData["player_1"] = temp[0];
		mData["player_2"] = temp[1];
		mData["player_3"] = temp[2];
		mData["player_4"] = temp[3];
		mData["player_5"] = temp[4];
		mData["player_6"] = temp[5];
		mData["player_7"] = temp[6];
		mData["player_8"] = temp[7];
		
		mData["player"] = 1;
		
		mData["matchSet1_1"] = 0;
		mData["matchSet1_2"] = 0;
		mData["matchSet1_3"] = 0;
		mData["matchSet1_4"] = 0;
		
		mData["matchSet2_1"] = 0;
		mData["matchSet2_2"] = 0;
		
		mData["matchSet3_1"] = 0;
		
	}
	
	void setMatchStatesWithData()
	{
		TournamentSectionObject[] matchSet = matchSet1;		
	
		string rootString = "matchSet";
		
		rootString = "player";	
		_CharacterMaterial[0].SetTexture("_MainTex", gameManager.instance.PlayerPic);
		// Slot i shows entrant mData["player_i"], and entrant n uses material and name index n-1.
		// For example, entrant 3 takes _CharacterMaterial[2] and PlayerNames[2].
		for (int i = 1; i <= Preliminary.Length; i++) 
		{
			string matchName = rootString + "_" + i; 
			
			if(mData.ContainsKey(matchName))
			{
				int targetIndex = mData[matchName];
				Preliminary [i - 1].renderer.material = _CharacterMaterial[targetIndex-1];
				Preliminary [i - 1]._CharacterTag = PlayerNames[targetIndex-1];

			}
		}
		rootString = "matchSet";	
		
		
			
			
		for (int matchSetIndex = 1; matchSetIndex <= 3; matchSetIndex++) 
		{
			switch (matchSetIndex) {
			case 1: 
				matchSet = matchSet1;
				break;
			case 2:
				matchSet = matchSet2;
				break;
			case 3:
				matchSet = matchSet3;
				break;
			}
			
			string rootString2 = rootString + matchSetIndex + "_"; 
			
			
			
			
			for (int i = 1; i <= matchSet.Length; i++) 
			{
				string matchName = rootString2 + i; 
					
				if(mData.ContainsKey(matchName))
				{
					int targetIndex = mData[matchName];
					// An unknown code leaves the section's state as it was.
					switch (targetIndex) 
					{
					case 0 :
						matchSet[i-1]._ProgressState = TournamentProgressState.UnDecided;
						break;
					case 1 :
						matchSet[i-1]._ProgressState = TournamentProgressState.Decided_WinnerIs1;
						break;
					case 2 :
						matchSet[i-1]._ProgressState  = TournamentProgressState.Decided_WinnerIs2;
						break;
					case 3 :
						matchSet[i-1]._ProgressState = TournamentProgressState.Active;
						break;
					default:
						break;
					}
				}
				
			}
		}
	
	}
	
	public void Init()
	{
		// "NoMatch" is not a key in mData, so the 0 passed next is dropped and only the first
		// match is activated.
		mCurMatchName = "NoMatch";
		moveToNextMatchWithWinner(0);
	}
	
	void refresh()
	{
		if(mData != null)
		{			
			setMatchStatesWithData();
			
			for (int i = 0; i < Preliminary.Length; i++) 
			{
				Preliminary[i].refreshObject();
			}
			
			for (int i = 0; i < matchSet1.Length; i++) 
			{
				matchSet1[i].refreshObject();
			}
		
			for (int i = 0; i < matchSet2.Length; i++) 
			{
				matchSet2[i].refreshObject();
			}
			for (int i = 0; i < matchSet3.Length; i++) 
			{
				matchSet3[i].refreshObject();
			}
			
			// The active section's setState has just written its entrants into mstrPlayer1 and
			// mstrPlayer2.
			if(mstrPlayer1 == "Player" || mstrPlayer2 == "Player")
			{
				string opponent = mstrPlayer1;
				if(mstrPlayer1 == "Player")
				{
					PlayerPos = 1;
					opponent = mstrPlayer2;
				}
				if(mstrPlayer2 == "Player")
				{
					PlayerPos = 2;
				}
				if(_ScrollScr != null){
					_ScrollScr.moveToPosition(mCurMatch.gameObject.transform.position);
				}
				 _delegate.OnMatchBetweenPlayerAndAIType(opponent);
			}
			else if(mstrPlayer1 != string.Empty)
			{
				
				
				// Neither entrant is the player, so winner 1 or 2 is drawn (the upper bound is
				// exclusive) and the bracket advances at once. This recursion stops at the
				// player's next match or at the bracket's end.
				moveToNextMatchWithWinner(Random.Range(1,3));
			}
		}
	}
	
	public void setPlayer1And2(string pPlayer1, string pPlayer2)
	{
		mstrPlayer1 = pPlayer1;
		mstrPlayer2 = pPlayer2;

	}
	
	void moveToNextMatchWithWinner(int pPlayer1Or2)
	{
		
		// Example: after Init the current match is matchSet1_1 with code 3. PlayerWon with
		// PlayerPos 2 stores 2 there, and then matchSet1_2 becomes active.
		if(mData.ContainsKey(mCurMatchName)) mData[mCurMatchName] = pPlayer1Or2;
		
		if(matchIndex1 <= matchSet1.Length - 1)	
		{
			mCurMatch = matchSet1[matchIndex1];
			matchIndex1 ++;
			mCurMatchName = "matchSet1_" + matchIndex1;
			mCurMatch._ProgressState = TournamentProgressState.Active;
			mData[mCurMatchName] = 3;

		}
		else if(matchIndex2 <= matchSet2.Length - 1)
		{
			mCurMatch = matchSet2[matchIndex2];
			matchIndex2 ++;
			mCurMatchName = "matchSet2_" + matchIndex2;
			mCurMatch._ProgressState = TournamentProgressState.Active;
			mData[mCurMatchName] = 3;
		}
		else if(matchIndex3 <= matchSet3.Length - 1)
		{
			mCurMatch = matchSet3[matchIndex3];
			matchIndex3 ++;
			mCurMatchName = "matchSet3_" + matchIndex3;
			mCurMatch._ProgressState = TournamentProgressState.Active;
			mData[mCurMatchName] = 3;
		}
		else {
			// refresh runs once more so the final's winner is drawn before the result screen
			// opens. The final's entrants are cleared first, so it is not taken for a new match.
			setPlayer1And2(string.Empty, string.Empty);
			refresh();
			OnTournamentComplete();
			return;
		}	
		refresh();
	}
	
	public void PlayerWon()
	{
		moveToNextMatchWithWinner(PlayerPos);	
	}
	
	public void PlayerLost()
	{
		// The opponent's slot wins: 2 when the player is slot 1, otherwise 1.
		moveToNextMatchWithWinner(PlayerPos == 1 ? 2 : 1);
	}
	
	void OnTournamentComplete()
	{
		_delegate.OnTournamentComplete();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(mbShouldInit){
			Init();
			mbShouldInit = false;
		}

	}
	
	/// <summary>
	/// Init runs on the next Update rather than here, and only once per call.
	/// </summary>
	public void beginHandler(){
		mbShouldInit = true;
	}
	
}
