/*
 * Writes values from gameManager, scoreManager and smashTargetScript into the GUIText labels in
 * text, based on which screen flag is set. Update refreshes the shop coin labels every frame.
 * profuntext and scoreUpdation write only when called. In each method, only the first true flag in
 * its chain is used.
 */
using UnityEngine;
public class TextManager : MonoBehaviour {
	/// <summary>
	/// Each branch writes fixed slot indices, so every listed slot must exist and carry a GUIText.
	/// The match screens, for example, use slots 0 to 11.
	/// </summary>
	public GameObject[] text;
	public bool isprofunText;
	public bool ischallengeText;
	public bool istournamentText;
	public bool isExhibitionText;
	public bool ischallengeScreenText;
	public bool isprofunloadingScreenText;
	public bool ispausetext;
	public bool ischallegeOverText;
	public bool istournamentOverText;
	public bool isExhibitionOverText;
	public bool isShopScreenText;
	public bool isShopPlayerScreenText;
	public bool isShopStadiumScreenText;
	public bool isprofileScreenText;
	public bool isprofunOvertext;
	public static TextManager instance;
	// Use this for initialization
	void Start () {
		instance=this;
	}
	// Update is called once per frame
	void Update () {
		// The shop screen shows total coins in slot 0. It refreshes every frame, so spending or
		// earning coins shows at once. If both shop flags are set, this branch wins.
		if(isShopScreenText){text[0].guiText.text = gameManager.instance.TotalCoin.ToString();}
		else if (isShopPlayerScreenText){text[0].guiText.text = gameManager.instance.shopPlayerCoinReq.ToString();
			text[1].guiText.text = gameManager.instance.shopSpeedCoinReq.ToString();
			text[2].guiText.text = gameManager.instance.shopStaminaCoinReq.ToString();
		}
	}
	
	public void profuntext(){
		// Only the profun screen responds. Slot 0 gets the smash score and slot 1 the result of
		// getTime(), both turned into strings by concatenation.
		if(isprofunText){text[0].guiText.text = smashTargetScript.instance.smashScore +"";
						text[1].guiText.text = smashTargetScript.instance.getTime()+"";
		}
	}
	public void scoreUpdation(){
		// Each match screen writes player sets, player score, AI sets, AI score, player name and
		// AI name to slots 0–5. Slots 6–11 repeat the same six values, so both label groups always
		// show the same data.
		if(isExhibitionText){text[0].guiText.text=scoreManager.instance.PlayerSet.ToString();
							 text[1].guiText.text=scoreManager.instance.Playerscore.ToString();
							 text[2].guiText.text=scoreManager.instance.AISet.ToString();
							 text[3].guiText.text=scoreManager.instance.AIscore.ToString();
							 text[4].guiText.text=gameManager.instance.PlayerName;
							 text[5].guiText.text=gameManager.instance.AIname;
							 text[6].guiText.text=scoreManager.instance.PlayerSet.ToString();
			 text[7].guiText.text=scoreManager.instance.Playerscore.ToString();
			 text[8].guiText.text=scoreManager.instance.AISet.ToString();
			 text[9].guiText.text=scoreManager.instance.AIscore.ToString();
			 text[10].guiText.text=gameManager.instance.PlayerName;
			 text[11].guiText.text=gameManager.instance.AIname;
		}else if(ischallengeText){text[0].guiText.text=scoreManager.instance.PlayerSet.ToString();
			 text[1].guiText.text=scoreManager.instance.Playerscore.ToString();
			 text[2].guiText.text=scoreManager.instance.AISet.ToString();
			 text[3].guiText.text=scoreManager.instance.AIscore.ToString();
			 text[4].guiText.text=gameManager.instance.PlayerName;
			 text[5].guiText.text=gameManager.instance.AIname;
			 text[6].guiText.text=scoreManager.instance.PlayerSet.ToString();
			 text[7].guiText.text=scoreManager.instance.Playerscore.ToString();
			 text[8].guiText.text=scoreManager.instance.AISet.ToString();
			 text[9].guiText.text=scoreManager.instance.AIscore.ToString();
			 text[10].guiText.text=gameManager.instance.PlayerName;
			 text[11].guiText.text=gameManager.instance.AIname;
	}else if(istournamentText){text[0].guiText.text=scoreManager.instance.PlayerSet.ToString();
			 text[1].guiText.text=scoreManager.instance.Playerscore.ToString();
			 text[2].guiText.text=scoreManager.instance.AISet.ToString();
			 text[3].guiText.text=scoreManager.instance.AIscore.ToString();
			 text[4].guiText.text=gameManager.instance.PlayerName;
			 text[5].guiText.text=gameManager.instance.AIname;
			 text[6].guiText.text=scoreManager.instance.PlayerSet.ToString();
			 text[7].guiText.text=scoreManager.instance.Playerscore.ToString();
			 text[8].guiText.text=scoreManager.instance.AISet.ToString();
			 text[9].guiText.text=scoreManager.instance.AIscore.ToString();
			 text[10].guiText.text=gameManager.instance.PlayerName;
			 text[11].guiText.text=gameManager.instance.AIname;
	}else if(isprofileScreenText){text[0].guiText.text=gameManager.instance.totalGamePlayed.ToString();
			 text[1].guiText.text=gameManager.instance.tournamentWinCount.ToString();
			 text[2].guiText.text=gameManager.instance.breakPointCount.ToString();
			 text[3].guiText.text=gameManager.instance.rewardCoin.ToString();
			 text[4].guiText.text=gameManager.instance.totalGameWin.ToString();
			 text[5].guiText.text=gameManager.instance.tournamentNumPlayed.ToString();
			 text[6].guiText.text=gameManager.instance.BreakpointSucess.ToString();
	}else if(ispausetext){text[0].guiText.text=gameManager.instance.TotalCoin.ToString();
	}else if(istournamentOverText){text[0].guiText.text=scoreManager.instance.PlayerSet.ToString();
				 text[1].guiText.text=scoreManager.instance.Playerscore.ToString();
				 text[2].guiText.text=scoreManager.instance.AISet.ToString();
	       		 text[3].guiText.text=scoreManager.instance.AIscore.ToString();
			     text[4].guiText.text=gameManager.instance.PlayerName;
			     text[5].guiText.text=gameManager.instance.AIname;
		}
	
	}
}
