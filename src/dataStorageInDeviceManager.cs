/*
 * Saves and restores player progress with PlayerPrefs. It mirrors many fields of the gameManager
 * singleton plus one flag per entry of the ChallengerStatus, AchievementScript and
 * TournamentManager arrays. DataFromDevice is the single entry point: with true it reads every key
 * through UpdateDataInDevice and writes the parsed values back into those objects, and with false
 * it writes every current value out under the same keys. Numbers are kept as decimal strings, and
 * two-state enums are kept as "1" or "0". Awake picks the first screen and, when the marker key is
 * absent, seeds storage from the in-memory values.
 */
using UnityEngine;

public class dataStorageInDeviceManager : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Awake so other scripts can reach this manager without a scene reference.
	/// </summary>
	public static dataStorageInDeviceManager instance;

	//preview areas
	public ScreenManager scrmanager;

	/// <summary>
	/// Supplies the three achievement arrays. It must be assigned in the scene before
	/// DataFromDevice runs, because both directions index into it.
	/// </summary>
	public AchievementScript achievementScr;

	public TournamentManager _sTournamentManager;


    /// <summary>
    /// On first run this Awake already calls the save path, which reads gameManager.instance,
    /// ChallengerStatus.instance and TournamentManager.instance. Those singletons must be set
    /// before this object's Awake runs.
    /// </summary>
    void Awake()
    {
    	instance = this;

        //if the entire data is new
        if (PlayerPrefs.GetInt("notFirstTime") != 1)
        {
            // GetInt returns 0 for a missing key, so a fresh install reaches this branch. Saving
            // first writes the current in-memory defaults under every key, so each key holds a
            // stored string for later loads.
            DataFromDevice(false);
            // The marker is written only after the save. It is stored as an int and is separate
            // from the string keys that DataFromDevice writes.
            PlayerPrefs.SetInt("notFirstTime", 1);
              // The welcome screen appears only on this first run; every later run goes straight
              // to the home screen.
              scrmanager.LoadScreen("WelcomeScreen");
        }
        else
        {
            // This branch does not read saved values back; restoring them needs a separate
            // DataFromDevice(true) call.
            scrmanager.LoadScreen("HomeScreenButton");    
        }
        
    }

	/// <summary>
	/// Both branches must spell every key identically, because a value saved under one string is
	/// found on load only under that same string. Numeric fields round-trip as text: TotalCoin 250
	/// is saved as "250" and parsed back to 250. Array flags use the index as a key suffix, so
	/// entry 2 of challengerData lives under the key ending in challengerStat2. The number of keys
	/// touched follows each array's current Length.
	/// </summary>
	public void DataFromDevice(bool isFromDevice)
	{
		// Load direction. Each line overwrites the matching gameManager field in place, and the
		// keys are independent, so the order of these reads does not matter.
		if (isFromDevice)
		{
			// Appending string.Empty to an int produces its decimal text, and int.Parse turns that
			// text back into an int. The stored text must therefore be plain integer text for the
			// parse to succeed.
			gameManager.instance.totalGamePlayed = int.Parse(UpdateDataInDevice("totalGamePlayed", gameManager.instance.totalGamePlayed + string.Empty,isFromDevice));
        	gameManager.instance.TotalCoin = int.Parse(UpdateDataInDevice("TotalCoin", gameManager.instance.TotalCoin + string.Empty,isFromDevice));
			gameManager.instance.rewardCoin =  int.Parse(UpdateDataInDevice("rewardCoin", gameManager.instance.rewardCoin + string.Empty,isFromDevice));
		
        	gameManager.instance.shopPlayerPowerBarValue =  int.Parse(UpdateDataInDevice("shopPlayerPowerBarValue", gameManager.instance.shopPlayerPowerBarValue + string.Empty,isFromDevice));
        	gameManager.instance.ShopPlayerSpeedBarValue =  int.Parse(UpdateDataInDevice("ShopPlayerSpeedBarValue", gameManager.instance.ShopPlayerSpeedBarValue  + string.Empty,isFromDevice));
        	gameManager.instance.ShopPlayerStaminaBarValue =  int.Parse(UpdateDataInDevice("ShopPlayerStaminaBarValue", gameManager.instance.ShopPlayerStaminaBarValue + string.Empty,isFromDevice));
        
        	gameManager.instance.breakPointCount = int.Parse(UpdateDataInDevice("breakPointCount", gameManager.instance.breakPointCount + string.Empty,isFromDevice));
        	gameManager.instance.BreakpointSucess =int.Parse(UpdateDataInDevice("BreakpointSucess", gameManager.instance.BreakpointSucess + string.Empty,isFromDevice));
        
        	gameManager.instance.totalGameWin = int.Parse(UpdateDataInDevice("totalGameWin", gameManager.instance.totalGameWin  + string.Empty,isFromDevice));
        	gameManager.instance.tournamentNumPlayed =int.Parse(UpdateDataInDevice("tournamentNumPlayed", gameManager.instance.tournamentNumPlayed + string.Empty,isFromDevice));
        	gameManager.instance.totalexhibitionPlayed =int.Parse(UpdateDataInDevice("totalexhibitionPlayed", gameManager.instance.totalexhibitionPlayed + string.Empty,isFromDevice));
        	gameManager.instance.totalChallengePlayed =int.Parse(UpdateDataInDevice("totalChallengePlayed", gameManager.instance.totalChallengePlayed + string.Empty,isFromDevice));
        
        	gameManager.instance.totalprofunPlayed = int.Parse(UpdateDataInDevice("totalprofunPlayed", gameManager.instance.totalprofunPlayed + string.Empty,isFromDevice));
        	gameManager.instance.evlatecHighScore = int.Parse(UpdateDataInDevice("evlatecHighScore", gameManager.instance.evlatecHighScore + string.Empty,isFromDevice));
        

			gameManager.instance.challenge1totalPlayed =int.Parse(UpdateDataInDevice("challenge1totalPlayed", gameManager.instance.challenge1totalPlayed + string.Empty,isFromDevice));
			gameManager.instance.challenge2totalPlayed = int.Parse(UpdateDataInDevice("challenge2totalPlayed",gameManager.instance.challenge2totalPlayed + string.Empty,isFromDevice));
			gameManager.instance.challenge3totalPlayed = int.Parse(UpdateDataInDevice("challenge3totalPlayed", gameManager.instance.challenge3totalPlayed + string.Empty,isFromDevice));
			gameManager.instance.challenge4totalPlayed = int.Parse(UpdateDataInDevice("challenge4totalPlayed", gameManager.instance.challenge4totalPlayed + string.Empty,isFromDevice));
			gameManager.instance.challenge5totalPlayed = int.Parse(UpdateDataInDevice("challenge5totalPlayed", gameManager.instance.challenge5totalPlayed + string.Empty,isFromDevice));
			
			gameManager.instance.challenge6totalPlayed = int.Parse(UpdateDataInDevice("challenge6totalPlayed", gameManager.instance.challenge6totalPlayed + string.Empty,isFromDevice));
			gameManager.instance.challenge7totalPlayed = int.Parse(UpdateDataInDevice("challenge7totalPlayed", gameManager.instance.challenge7totalPlayed + string.Empty,isFromDevice));
			gameManager.instance.challenge8totalPlayed = int.Parse(UpdateDataInDevice("challenge8totalPlayed", gameManager.instance.challenge8totalPlayed + string.Empty,isFromDevice));
        
        	gameManager.instance.checksceneloaded2 = int.Parse(UpdateDataInDevice("checksceneloaded2", gameManager.instance.checksceneloaded2 + string.Empty,isFromDevice));
        	gameManager.instance.checksceneloaded3 = int.Parse(UpdateDataInDevice("checksceneloaded3", gameManager.instance.checksceneloaded3 + string.Empty,isFromDevice));


        	gameManager.instance.stadium2Value = int.Parse(UpdateDataInDevice("stadium2Value", gameManager.instance.stadium2Value + string.Empty,isFromDevice));
        	gameManager.instance.stadium3Value = int.Parse(UpdateDataInDevice("stadium3Value", gameManager.instance.stadium3Value + string.Empty,isFromDevice));
        	gameManager.instance.stadiumActiveValue =  int.Parse(UpdateDataInDevice("stadiumActiveValue", gameManager.instance.stadiumActiveValue + string.Empty,isFromDevice));
        	gameManager.instance.PlayerProfilePicIndex = int.Parse(UpdateDataInDevice("PlayerProfilePicIndex" , gameManager.instance.PlayerProfilePicIndex  + string.Empty,isFromDevice));

			// PlayerName is already a string, so it is stored and restored without any conversion.
			gameManager.instance.PlayerName = UpdateDataInDevice("PlayerName", gameManager.instance.PlayerName , isFromDevice);
			gameManager.instance.NoofshopCoinBuy =int.Parse(UpdateDataInDevice("NoofshopCoinBuy", gameManager.instance.NoofshopCoinBuy + string.Empty,isFromDevice));
			gameManager.instance.NoofStaminaBuyPause =int.Parse(UpdateDataInDevice("NoofStaminaBuyPause", gameManager.instance.NoofStaminaBuyPause + string.Empty,isFromDevice));

        
	      // Only a stored value of exactly "1" restores defeated. Any other stored text restores
	      // invincible.
	      for (int i =0;i<ChallengerStatus.instance.challengerData.Length;i++)
			{
				if (UpdateDataInDevice("ChallengerStatus.challengerStatusData.challengerStat"+i, string.Empty, isFromDevice) == "1")
				{
					ChallengerStatus.instance.challengerData[i].challengerstat = ChallengerStatus.challengerStatusData.challengerStat.defeated;
				}
				else
				{
					ChallengerStatus.instance.challengerData[i].challengerstat = ChallengerStatus.challengerStatusData.challengerStat.invincible;
				}
			}

			// Streak achievements use the same two-state mapping: "1" means earned, and anything
			// else means notearned.
			for (int i =0;i<achievementScr.achievementDatastreak.Length;i++)
			{
				if (UpdateDataInDevice("AchievementScript.AchievementDataStreak.achievement" + i, string.Empty, isFromDevice) == "1")
				{
					achievementScr.achievementDatastreak[i].achievementEarnedStatus = AchievementScript.AchievementDataStreak.achievement.earned;
				}
				else
				{
					achievementScr.achievementDatastreak[i].achievementEarnedStatus = AchievementScript.AchievementDataStreak.achievement.notearned;
				}
			}

			// Score achievements use the same mapping: "1" means earned, and anything else means
			// notearned.
			for (int i =0;i<achievementScr.achievementDatascore.Length;i++)
			{
				if (UpdateDataInDevice("AchievementScript.AchievementDataScore.achievement" + i, string.Empty, isFromDevice) == "1")
				{
					achievementScr.achievementDatascore[i].achievementEarnedStatus = AchievementScript.AchievementDataScore.achievement.earned;
				}
				else
				{
					achievementScr.achievementDatascore[i].achievementEarnedStatus = AchievementScript.AchievementDataScore.achievement.notearned;
				}
			}

			// Exact-score achievements use the same mapping: "1" means earned, and anything else
			// means notearned.
			for (int i =0;i<achievementScr.achievementDataexactscore.Length;i++)
			{
				if (UpdateDataInDevice("AchievementScript.AchievementDataExactScore.achievement" + i, string.Empty, isFromDevice) == "1")
				{
					achievementScr.achievementDataexactscore[i].achievementEarnedStatus = AchievementScript.AchievementDataExactScore.achievement.earned;
				}
				else
				{
					achievementScr.achievementDataexactscore[i].achievementEarnedStatus = AchievementScript.AchievementDataExactScore.achievement.notearned;
				}
			}

			// Tournament entries restore Achieved only for "1" and UnAchived for any other stored
			// text.
			for (int i =0;i<TournamentManager.instance.TournamentStatusData.Length;i++)
			{
				if (UpdateDataInDevice("TournamentManager.TournamentStatusData.tournamentStatus" + i, string.Empty, isFromDevice) == "1")
				{
					TournamentManager.instance.TournamentStatusData[i].tournamentStatusType = TournamentManager.TournamentStatus.tournamentStatus.Achieved;
				}
				else
				{
					TournamentManager.instance.TournamentStatusData[i].tournamentStatusType = TournamentManager.TournamentStatus.tournamentStatus.UnAchived;
				}
			}


		}
		else
		{
			// Save direction. Every value, including the numbers, is written with SetString, which
			// is why the load branch reads with GetString and then parses.
			UpdateDataInDevice("totalGamePlayed", gameManager.instance.totalGamePlayed + string.Empty,isFromDevice);
        	UpdateDataInDevice("TotalCoin", gameManager.instance.TotalCoin + string.Empty,isFromDevice);
			UpdateDataInDevice("rewardCoin", gameManager.instance.rewardCoin + string.Empty,isFromDevice);

        	UpdateDataInDevice("shopPlayerPowerBarValue", gameManager.instance.shopPlayerPowerBarValue + string.Empty,isFromDevice);
        	UpdateDataInDevice("ShopPlayerSpeedBarValue", gameManager.instance.ShopPlayerSpeedBarValue  + string.Empty,isFromDevice);
        	UpdateDataInDevice("ShopPlayerStaminaBarValue", gameManager.instance.ShopPlayerStaminaBarValue + string.Empty,isFromDevice);
        
        	UpdateDataInDevice("breakPointCount", gameManager.instance.breakPointCount + string.Empty,isFromDevice);
        	UpdateDataInDevice("BreakpointSucess", gameManager.instance.BreakpointSucess + string.Empty,isFromDevice);
        
        	UpdateDataInDevice("totalGameWin", gameManager.instance.totalGameWin  + string.Empty,isFromDevice);
        	UpdateDataInDevice("tournamentNumPlayed", gameManager.instance.tournamentNumPlayed + string.Empty,isFromDevice);
        	UpdateDataInDevice("totalexhibitionPlayed", gameManager.instance.totalexhibitionPlayed + string.Empty,isFromDevice);
        	UpdateDataInDevice("totalChallengePlayed", gameManager.instance.totalChallengePlayed + string.Empty,isFromDevice);
        
        	UpdateDataInDevice("totalprofunPlayed", gameManager.instance.totalprofunPlayed + string.Empty,isFromDevice);
        	UpdateDataInDevice("evlatecHighScore", gameManager.instance.evlatecHighScore + string.Empty,isFromDevice);
        

			UpdateDataInDevice("challenge1totalPlayed", gameManager.instance.challenge1totalPlayed + string.Empty,isFromDevice);
			UpdateDataInDevice("challenge2totalPlayed",gameManager.instance.challenge2totalPlayed + string.Empty,isFromDevice);
			UpdateDataInDevice("challenge3totalPlayed", gameManager.instance.challenge3totalPlayed + string.Empty,isFromDevice);
			UpdateDataInDevice("challenge4totalPlayed", gameManager.instance.challenge4totalPlayed + string.Empty,isFromDevice);
			UpdateDataInDevice("challenge5totalPlayed", gameManager.instance.challenge5totalPlayed + string.Empty,isFromDevice);
			
			UpdateDataInDevice("challenge6totalPlayed", gameManager.instance.challenge6totalPlayed + string.Empty,isFromDevice);
			UpdateDataInDevice("challenge7totalPlayed", gameManager.instance.challenge7totalPlayed + string.Empty,isFromDevice);
			UpdateDataInDevice("challenge8totalPlayed", gameManager.instance.challenge8totalPlayed + string.Empty,isFromDevice);
        
        	// The save order here and for the stadium keys below differs from the load order. This
        	// is harmless, because each key is written on its own.
        	UpdateDataInDevice("checksceneloaded3", gameManager.instance.checksceneloaded3 + string.Empty,isFromDevice);
        	UpdateDataInDevice("checksceneloaded2", gameManager.instance.checksceneloaded2 + string.Empty,isFromDevice);

        	UpdateDataInDevice("stadiumActiveValue", gameManager.instance.stadiumActiveValue + string.Empty,isFromDevice);
        	UpdateDataInDevice("PlayerProfilePicIndex" , gameManager.instance.PlayerProfilePicIndex  + string.Empty,isFromDevice);

			// The name is written as-is, so the load branch returns it unchanged without parsing.
			UpdateDataInDevice("PlayerName", gameManager.instance.PlayerName , isFromDevice);
			UpdateDataInDevice("NoofshopCoinBuy", gameManager.instance.NoofshopCoinBuy + string.Empty,isFromDevice);
			UpdateDataInDevice("NoofStaminaBuyPause", gameManager.instance.NoofStaminaBuyPause + string.Empty,isFromDevice);

			UpdateDataInDevice("stadium2Value", gameManager.instance.stadium2Value + string.Empty,isFromDevice);
        	UpdateDataInDevice("stadium3Value", gameManager.instance.stadium3Value + string.Empty,isFromDevice);

			// Each challenger state collapses to one character: defeated writes "1", and every
			// other state writes "0". This matches the load branch, which treats only "1" as
			// defeated.
			for (int i =0;i<ChallengerStatus.instance.challengerData.Length;i++)
			{
				if (ChallengerStatus.instance.challengerData[i].challengerstat == ChallengerStatus.challengerStatusData.challengerStat.defeated)
				{
					UpdateDataInDevice("ChallengerStatus.challengerStatusData.challengerStat"+i, 1 + string.Empty,isFromDevice);
				}
				else
				{
					UpdateDataInDevice("ChallengerStatus.challengerStatusData.challengerStat"+i, 0 + string.Empty,isFromDevice);
				}
			}	

			// Earned streak achievements write "1" and all others write "0", mirroring the load
			// loop over the same keys.
			for (int i =0;i<achievementScr.achievementDatastreak.Length;i++)
			{
				if (achievementScr.achievementDatastreak[i].achievementEarnedStatus == AchievementScript.AchievementDataStreak.achievement.earned)
				{
					UpdateDataInDevice("AchievementScript.AchievementDataStreak.achievement" + i, 1 + string.Empty,isFromDevice);
				}
				else
				{
					UpdateDataInDevice("AchievementScript.AchievementDataStreak.achievement" + i,  0 + string.Empty,isFromDevice);
				}
			}	
			// Score achievements are flattened the same way, with earned as "1" and all others as
			// "0".
			for (int i =0;i<achievementScr.achievementDatascore.Length;i++)
			{
				if (achievementScr.achievementDatascore[i].achievementEarnedStatus == AchievementScript.AchievementDataScore.achievement.earned)
				{
					UpdateDataInDevice("AchievementScript.AchievementDataScore.achievement" + i, 1 + string.Empty,isFromDevice);
				}
				else
				{
					UpdateDataInDevice("AchievementScript.AchievementDataScore.achievement" + i,  0+ string.Empty,isFromDevice);
				}
			}	

			// Exact-score achievements are flattened the same way, with earned as "1" and all
			// others as "0".
			for (int i =0;i<achievementScr.achievementDataexactscore.Length;i++)
			{
				if (achievementScr.achievementDataexactscore[i].achievementEarnedStatus == AchievementScript.AchievementDataExactScore.achievement.earned)
				{
					UpdateDataInDevice("AchievementScript.AchievementDataExactScore.achievement" + i, 1 + string.Empty,isFromDevice);
				}
				else
				{
					UpdateDataInDevice("AchievementScript.AchievementDataExactScore.achievement" + i,0 + string.Empty,isFromDevice);
				}
			}	

			// Only Achieved tournaments store "1"; every other status stores "0".
			for (int i =0;i<TournamentManager.instance.TournamentStatusData.Length;i++)
			{
				if (TournamentManager.instance.TournamentStatusData[i].tournamentStatusType == TournamentManager.TournamentStatus.tournamentStatus.Achieved )
				{
					UpdateDataInDevice("TournamentManager.TournamentStatusData.tournamentStatus" + i, 1 +string.Empty,isFromDevice);
				}
				else
				{
					UpdateDataInDevice("TournamentManager.TournamentStatusData.tournamentStatus" + i, 0 +string.Empty,isFromDevice);
				}
			}	
		}		
	}

	/// <summary>
	/// When loading, returns the stored string and ignores value. When saving, writes value and returns
	/// an empty string. Nothing here calls PlayerPrefs.Save.
	/// </summary>
	string UpdateDataInDevice(string key, string value, bool isFromDevice)
	{

		if ( isFromDevice)
		{
			return PlayerPrefs.GetString(key);
		}
		else
		{
			// SetString replaces any earlier value under the key, so repeated saves leave one
			// entry per key.
			PlayerPrefs.SetString( key ,value);
			return string.Empty;
		}
	}
}
