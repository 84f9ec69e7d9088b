/*
 * Plays the game's audio through a static instance. Background loops run on this object's
 * AudioSource, and each effect is a one-shot from AudioSource.PlayClipAtPoint. Most effects play
 * only when their clip is set and gameManager.instance.sfx is 1. Start turns those flags off from
 * PlayerPrefs. scoreEvent plays a two-part score call-out, with the second clip chosen by a shared
 * field and played 0.8 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class SoundManager : MonoBehaviour {

	public AudioClip[] levelStateSound;
	public AudioClip[] AdvantageSound;
	public AudioClip[] GameOverSound;
	public AudioClip normalButtonSound;
	public AudioClip addCoinSound;
	public AudioClip upgradeButtonSound;
	public AudioClip upgradeFullButtonSound;
	public AudioClip highScoreSound;
	public AudioClip whooseSound;
	public AudioClip whooseTitleSound;
	public AudioClip[] ShotSound;
	public AudioClip BallBounceSound;
	public AudioClip AIBallReturnSound;
	public AudioClip BallHitNetSound;
	public AudioClip BallHitEnvSound;
	public AudioClip BallGenerationsound;
	public AudioClip[] scoreSound;
	public AudioClip[] ClockSound;
	public AudioClip[] boradbreakingSound;
	/// <summary>
	/// ShotSoundVolume is indexed in parallel with ShotSound, so it needs an entry for every index
	/// passed to ShotEvent.
	/// </summary>
	public float[] ShotSoundVolume;
	public AudioClip machineBallSound;
	public AudioClip serveUnsucessSound;
	public AudioClip faultSound;
	public AudioClip targetBreakSound;
	/// <summary>
	/// guiSound, gamePlaySound and evlatecSound are the loops that SoundStatefunction puts on this
	/// object's AudioSource.
	/// </summary>
	public AudioClip guiSound,gamePlaySound, DeuceSound,ClapSound ,evlatecSound;
	//volume variables
	private float normalButtonVolume=1f;
	public AudioClip purchaseSuccessfull;
	private float purchageSuccessfulVolume=1;
	private float highScoreVolume=1;
	private float whoosVolume=1;
	private float whoosTitleVolume=1;
	bool soundflag;
	bool soundvolumeflag;
	float soundtransitionTimer=0;
	float scoreSoundVolume=2f;
	/// <summary>
	/// Set by scoreEvent just before DelayedScoreSound starts, and read by that coroutine when its
	/// wait ends.
	/// </summary>
	int secondScoreIndex;
	public enum soundstateInGame{gameplay,gui,evlatec};
	public soundstateInGame soundState=soundstateInGame.gameplay;

	public static SoundManager instance = null;
	/// <summary>
	/// Awake sets instance so other components can reach it from their Start. The 0.5 whoosh
	/// volumes set here replace the field initializers.
	/// </summary>
	void Awake(){
	
		instance=this;
		normalButtonVolume=1;
		whoosVolume=0.5f;
		whoosTitleVolume=0.5f;
	}
	// Use this for initialization
	void Start () {
		// Only a stored value of exactly "Music_0" clears gameManager's sfx flag, which gates the
		// effect methods below. Any other value leaves the flag unchanged.
		if(PlayerPrefs.GetString("MusicValues")=="Music_0"){
			gameManager.instance.sfx=0;
		}else{
		}
		// "Sound_0" clears the sound flag, which SoundStatefunction and the title whoosh check. It
		// also stops any music already playing on this source.
		if(PlayerPrefs.GetString("SoundValues")=="Sound_0"){
		
			gameManager.instance.sound=0;
			audio.Stop ();
		}else{
		}
	}
	IEnumerator checkSound(){
		yield return new WaitForEndOfFrame();
	}
	// Update is called once per frame
	void Update () {
		// Volume changes by a fixed step per frame, not per second. Fading from 1 takes 100 frames
		// down at 0.01, or 10 frames up at 0.1.
		if(soundflag){
			soundtransitionTimer+=Time.deltaTime;
			audio.volume-=0.01f;
			if(audio.volume <= 0){
				soundflag=false;
				soundtransitionTimer=0;
			}
		}
		if(soundvolumeflag){
			audio.volume+=0.1f;
			if(audio.volume >= 1){
				soundvolumeflag=false;
			}
		}
	}
	/// <summary>
	/// Swaps in the loop for the requested state and restarts playback from the beginning. Nothing
	/// happens unless gameManager.instance.sound is 1.
	/// </summary>
	public void SoundStatefunction(soundstateInGame soundStatevar){
		if(gameManager.instance.sound == 1){
			if(soundStatevar == soundstateInGame.gui){
				audio.clip=guiSound;
				audio.Play ();
			}else if(soundStatevar == soundstateInGame.gameplay){
				audio.clip=gamePlaySound;
				audio.Play ();
		
			}else if(soundStatevar == soundstateInGame.evlatec){
				audio.clip=evlatecSound;
				audio.Play ();
		
			}
		}
	}
	public  void AddCoinsEvent()
	{
		if(addCoinSound!=null && gameManager.instance.sfx == 1)
			AudioSource.PlayClipAtPoint(addCoinSound,Vector3.zero, 1f);
	}
	/// <summary>
	/// The null check covers only the array, so i must be a valid index.
	/// </summary>
	public void RunningClockEvent(int i)
	{
		if(ClockSound != null && gameManager.instance.sfx == 1)
			AudioSource.PlayClipAtPoint(ClockSound[i],Vector3.zero, 0.5f);
	}
	/// <summary>
	/// Played at (0, 0, -18) rather than the origin used by the other UI sounds.
	/// </summary>
	public void NormalButtonSoundEvent(){
		if(normalButtonSound !=null && gameManager.instance.sfx == 1){
			AudioSource.PlayClipAtPoint(normalButtonSound,new Vector3(0,0,-18),normalButtonVolume);
		}
	}
	public  void PurchaseSuccessfullEvent()
	{
		if(purchaseSuccessfull!=null && gameManager.instance.sfx == 1)
			AudioSource.PlayClipAtPoint(purchaseSuccessfull,Vector3.zero,purchageSuccessfulVolume);
		
	}
	public  void HighScoreEvent()
	{
		if(highScoreSound!=null && gameManager.instance.sfx == 1)
			AudioSource.PlayClipAtPoint(highScoreSound,Vector3.zero,highScoreVolume);
		
	}

	/// <summary>
	/// Index 1 plays the plain whoosh under the sfx flag. Index 0 plays the title whoosh under the
	/// sound flag. Any other index plays nothing.
	/// </summary>
	public  void WhooseEvent(int index)
	{
		if(whooseSound!=null && gameManager.instance.sfx == 1 && index == 1)
			AudioSource.PlayClipAtPoint(whooseSound,Vector3.zero,whoosVolume);
		if(whooseTitleSound!=null && gameManager.instance.sound == 1 && index == 0)
			AudioSource.PlayClipAtPoint(whooseTitleSound,Vector3.zero,whoosTitleVolume);
	
	}
	
	public void BallGenerationEvent(Vector3 pos)
	{
		if(BallGenerationsound!=null && gameManager.instance.sfx == 1)
			AudioSource.PlayClipAtPoint(BallGenerationsound, pos, 1f);
	}
	
	/// <summary>
	/// The positional events take both position and volume from the caller. PlayClipAtPoint plays
	/// each clip from a temporary source at that point.
	/// </summary>
	public void BallBounceEvent(Vector3 pos, float volume)
	{
		if(BallBounceSound!=null && gameManager.instance.sfx == 1)
			AudioSource.PlayClipAtPoint(BallBounceSound, pos, volume);
	}
	public void BallHitNetEvent(Vector3 pos, float volume)
	{
		if(BallHitNetSound!=null && gameManager.instance.sfx == 1)
			AudioSource.PlayClipAtPoint(BallHitNetSound, pos, volume);
	}
	public void BallHitEnvEvent(Vector3 pos, float volume)
	{
		if(BallHitEnvSound!=null && gameManager.instance.sfx == 1)
			AudioSource.PlayClipAtPoint(BallHitEnvSound, pos, volume);
	}
	public void AIBallReturnEvent(Vector3 pos, float volume)
	{
		if(AIBallReturnSound!=null && gameManager.instance.sfx == 1)
			AudioSource.PlayClipAtPoint(AIBallReturnSound, pos, volume);
	}


	public void ClapEvent()
	{
		if(ClapSound !=null && gameManager.instance.sfx == 1)
			AudioSource.PlayClipAtPoint(ClapSound,Vector3.zero, 1f);
	}
	
	/// <summary>
	/// The null check reads ShotSound[i] itself, so the array must be assigned and i must be valid
	/// for both ShotSound and ShotSoundVolume.
	/// </summary>
	public void ShotEvent(int i, Vector3 pos)
	{
		if(ShotSound[i]!=null && gameManager.instance.sfx == 1)
			AudioSource.PlayClipAtPoint(ShotSound[i],pos,ShotSoundVolume[i]);
	}

	public  void machineBallEvent(float volume, Vector3 pos)
	{
		if(machineBallSound!=null && gameManager.instance.sfx == 1)
			AudioSource.PlayClipAtPoint(machineBallSound, pos, volume);
	}
	/// <summary>
	/// Only the array is null-checked, so i must index an existing clip.
	/// </summary>
	public void GameOverEvent(int i)
	{
		if(GameOverSound!=null  && gameManager.instance.sfx == 1)
			AudioSource.PlayClipAtPoint(GameOverSound[i],Vector3.zero, 1f);
	}
	public  void boardBreakingEvent(Vector3 pos,int i)
	{
		if(boradbreakingSound!=null && gameManager.instance.sfx == 1)
			AudioSource.PlayClipAtPoint(boradbreakingSound[i],pos,1);
	}
	public  void serveUnsucessEvent()
	{
		// After the serve clip, announces the current score from scoreManager's indices. When sfx
		// is off, neither sound plays.
		if(serveUnsucessSound!=null && gameManager.instance.sfx == 1) {
			AudioSource.PlayClipAtPoint(serveUnsucessSound,Vector3.zero, 1f);
			scoreEvent(scoreManager.instance.playerScoreIndex, scoreManager.instance.aiScoreIndex);
		}
	}
	public  void faultEvent()
	{
		if(faultSound!=null && gameManager.instance.sfx == 1) {
			AudioSource.PlayClipAtPoint(faultSound,Vector3.zero, 1f);
			scoreEvent(scoreManager.instance.playerScoreIndex, scoreManager.instance.aiScoreIndex);
		}
	}
	public  void DeuceEvent(){
		if(DeuceSound !=null && gameManager.instance.sfx == 1){
		}
	}
	public  void AdvantageEvent(int i){
		if(AdvantageSound!=null && gameManager.instance.sfx == 1)
		{
		}
	}
	IEnumerator delayAdvantageScoreEvant(float yieldTime){
		yield return new WaitForSeconds(yieldTime);
		scoreEvent(scoreManager.instance.playerScoreIndex, scoreManager.instance.aiScoreIndex); 
			}
	/// <summary>
	/// Announces score i, then after 0.8 s clip secondScoreIndex: j when the scores differ, clip 4 when they are
	/// equal.
	/// </summary>
	public  void scoreEvent(int i, int j)
	{	    if(i!=j)
		    	{
			// secondScoreIndex is a field, so a second call within 0.8 s replaces what the pending delayed sound
			// plays.
			secondScoreIndex = j;
			}else if(i==j)
			{ 
			secondScoreIndex = 4;
			}
			
	// For example, (2, 1) plays scoreSound[2] now and scoreSound[1] 0.8 s later, while (3, 3)
	// plays scoreSound[3] and then scoreSound[4]. Index 4 is not checked here, so scoreSound needs
	// at least five entries.
	if(scoreSound[i]!=null && scoreSound[j]!=null && gameManager.instance.sfx == 1)
		{
			AudioSource.PlayClipAtPoint(scoreSound[i],Vector3.zero,scoreSoundVolume);
			StartCoroutine(DelayedScoreSound(0.8f));
		}
	}
	
	IEnumerator DelayedScoreSound(float yieldTime){
		yield return new WaitForSeconds(yieldTime);
			// Skips the sfx and null checks, so this clip still plays if sfx is turned off during
			// the wait.
			AudioSource.PlayClipAtPoint(scoreSound[secondScoreIndex],Vector3.zero,scoreSoundVolume);
			}
	public void targetBreakEvent(Vector3 pos, float volume)
	{
		if(targetBreakSound!=null  && gameManager.instance.sfx == 1)
			AudioSource.PlayClipAtPoint(targetBreakSound,pos, volume);
	}
	IEnumerator assignGamePlaySound(){
		yield return new WaitForSeconds(1f);
		audio.clip=gamePlaySound;
		soundvolumeflag=true;
		audio.Play ();
		}
	IEnumerator assignGUISound(){
		yield return new WaitForSeconds(1f);
		audio.clip=guiSound;
		soundvolumeflag=true;
		audio.Play ();
		
	}

}
