/*
 * Shows the selected tournament's name texture and set count, and drives the TournamentDelegate on
 * the main camera. After the entry animation, gameState decides whether a new tournament is
 * created, the player advances after a win, or the loss path runs. Play resets the match scores
 * and loads the loading screen with "GameAreaScreenTournament" in userdata; back and Escape tear
 * down the tournament, its "CrossObj" objects and the AI, then return to the tournament list.
 */
using UnityEngine;

public class TournamentScreenGUIItemManager : GUIItemsManager  {
	public GameObject _gTournamentObj;
	public GameObject _gSetOfMatchValueObj;
	// Use this for initialization
	void Start () {
		Init();
			
		_gTournamentObj.GetComponent<GUITexture>().texture = TournamentManager.instance.TournamentStatusData[TournamentManager.instance.SelectedTournamentIndex]._tTournamentNmaeTexture;
		_gSetOfMatchValueObj.GetComponent<GUIText>().text= TournamentManager.instance.TournamentStatusData[TournamentManager.instance.SelectedTournamentIndex]._iSetOfMatch.ToString();
	}
	
	public override void OnSelectedEvent(GUIItem item){
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled){
			
			if(item.name=="PlayButtonTournament"){
				SoundManager.instance.NormalButtonSoundEvent();
				// Win counts and set scores for both sides are zeroed before a match starts.
				scoreManager.instance.PlayerwinCount = 0;
				scoreManager.instance.AIwinCount = 0;
				scoreManager.instance._aiset = 0;
				scoreManager.instance._pset = 0;
				_screenManager.userdata = "GameAreaScreenTournament";
				_screenManager.LoadScreen("LoadingEvlatecScreen");
				TournamentDelegate tournament = Camera.main.GetComponent("TournamentDelegate") as TournamentDelegate;
				tournament.onPlay();
			}else if(item.name == "BackButtonTournament"){
				SoundManager.instance.NormalButtonSoundEvent();
				// Teardown order: the tournament is destroyed, tagged cross objects are removed,
				// the delegate is disabled, the AI is destroyed, and only then does the list
				// screen load.
				TournamentDelegate tournament = Camera.main.GetComponent("TournamentDelegate") as TournamentDelegate;
				tournament.destroyTournament();
				GameObject[] crosses = GameObject.FindGameObjectsWithTag("CrossObj");
				foreach (GameObject cross in crosses)
				{
					Destroy(cross);
				}
				tournament.enabled = false;
				Destroy(AIManager.instance.ai);
				_screenManager.LoadScreen("TournamentListScreen");
			}
			
		}
	}
	public override void OnEntryAnimationCompleted() {
        doFunction();
	}
	private void doFunction(){
		TournamentDelegate tournament= Camera.main.GetComponent("TournamentDelegate") as TournamentDelegate;
		
					// None creates a new tournament for the selected index; the two match-result
					// states clear the old AI and the score counters first.
					switch (gameManager.instance.gameState){
					case gameManager.State.None:
							tournament.enabled = true;
					tournament._TournamentType = TournamentManager.instance.SelectedTournamentIndex;
							tournament.CreateTournament();
					break;
					case gameManager.State.tournamentNextMatch:
								Destroy(AIManager.instance.ai.gameObject);
								scoreManager.instance.PlayerwinCount = 0;
								scoreManager.instance.AIwinCount = 0;
								ballGenerator.instance.serveChange = 0; 
								scoreManager.instance.totalSet = 0;
								// gameState is reset to None before the delegate is called, so the
								// next entry animation does not repeat this path.
								gameManager.instance.gameState = gameManager.State.None;
								tournament.OnPlayerProgressMatch();
								// Only the next-match path lowers totalGamePlayed by one.
								gameManager.instance.totalGamePlayed--;
							break;
					case gameManager.State.tournamentLostMatch:
								Destroy(AIManager.instance.ai.gameObject);
								scoreManager.instance.PlayerwinCount = 0;
								scoreManager.instance.AIwinCount = 0;
								ballGenerator.instance.serveChange = 0; 
								scoreManager.instance.totalSet = 0;
								gameManager.instance.gameState = gameManager.State.None;
				
								tournament.OnPlayerLostMatch();
								
							break;
					}
	}
		public override void checkUserButtonInput (){
			if ( Input.GetKeyDown (KeyCode.Escape) && meState == eGUI_ITEMS_MANAGER_STATE.Settled) {
				SoundManager.instance.NormalButtonSoundEvent();
				TournamentDelegate tournament = Camera.main.GetComponent("TournamentDelegate") as TournamentDelegate;
				tournament.destroyTournament();
				GameObject[] crosses = GameObject.FindGameObjectsWithTag("CrossObj");
				foreach (GameObject cross in crosses)
				{
					Destroy(cross);
				}
				tournament.enabled = false;
				Destroy(AIManager.instance.ai);
				_screenManager.LoadScreen("TournamentListScreen");
		}
	}
}
