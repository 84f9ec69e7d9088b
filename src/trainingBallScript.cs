/*
 * Runs one training-mode ball from flight to removal, judging bounces, faults and points, and
 * telling the AI where to meet the ball. Each physics tick first checks whether the current point
 * has ended (coroutineflag). If so, it counts down delayTime, resets the camera and AI, then
 * either starts the next ball or shows the set-winner popup, and destroys itself. It then branches
 * on userInput's training mode. In aiMode, bounces below y 0.2 are judged by who hit last
 * (senderPlayer, set through scoreFind) and whether it is a serve (serveOnOffCheck, set through
 * serveFind), and points go through playerScore or aiScore. In machineMode it keeps streak
 * bookkeeping and reflects bounces, and OnTriggerEnter scores target hits. Pausing goes through a
 * gameManager delegate that Start subscribes and removedelegateOnDestroy unsubscribes.
 */
using UnityEngine;
using System.Collections;

public class trainingBallScript : MonoBehaviour {
	private Vector3 rigidbodyVelocity = new Vector3(0f,0f,0f);
	/// <summary>
	/// Scratch copy of the velocity just before a bounce is mirrored upward.
	/// </summary>
	private Vector3 incomingVelocity = new Vector3(0f,0f,0f);
	/// <summary>
	/// Velocity after the bounce reflection, written by positionCalculateAIServe and
	/// positionCalculateAI.
	/// </summary>
	public Vector3 outgoingVelocity  = new Vector3(0f,0f,0f);  
	private Vector3 posVector  = new Vector3(0f,0f,0f);
	public Vector3 generationVector =new Vector3(0f,0f,0f);
	/// <summary>
	/// Xdrop is the bounce point used as the start of the AI intercept prediction; XdropPlayer is
	/// written by positionCalculatePlayer.
	/// </summary>
	public Vector3 Xdrop ,XdropPlayer; 
	public Vector3 vlvector ,hrvector;
 	/// <summary>
 	/// Vertical gravity read once in Start. It is negative under Unity's default gravity, which is
 	/// why the height formula adds 0.5·g·t².
 	/// </summary>
 	private float g;
	public float angle;
	public float forwardVelocity ,ballHight;
	/// <summary>
	/// Flight times written by positionCalculateAIServe; t is the time for the ball to reach z
	/// 19.5.
	/// </summary>
	public float t,tdrop ;
	public float Xposition;
	public Vector3 hitPosition ,hitPosition1;
	/// <summary>
	/// Five slots, filled by positionCalculateAI at index i for each expectedHightPos entry, so
	/// that array may hold at most five heights.
	/// </summary>
	private Vector3[] hitPosAI = new Vector3[5];
	private float[] hitTimeAI = new float[5];
	private GameObject ai;
	/// <summary>
	/// Makes the AI velocity reset in the player's rally branch happen only once per ball.
	/// </summary>
	private bool seconddropflag =false;
	/// <summary>
	/// Set once a point has been decided for this ball, so the out-of-court and side-out checks do
	/// not award it again on later ticks.
	/// </summary>
	private bool scoreflag = false;
	/// <summary>
	/// Set when a scoring call ends the set; after the end-of-point delay, the winner popup is
	/// shown instead of a new ball being generated.
	/// </summary>
	private bool mbsetflag = false;
	/// <summary>
	/// Set when a serve lands in the correct box. With serveOn, a ball that then leaves the court
	/// scores for its sender only if this is true.
	/// </summary>
	private bool servesucess = false;
	/// <summary>
	/// Set in machineMode when the ball reaches the hit zone and ballhit1 fires; only then does
	/// OnTriggerEnter count target hits.
	/// </summary>
	private bool evlatecCondflag = false;
	public GameObject texturePrefab;
	public bool playerwinflag = false;
	public bool aiwinflag = false;
	/// <summary>
	/// Makes the first ground contact below y 0.2 be handled once, because the ball stays under
	/// that height for several ticks.
	/// </summary>
	public bool reflectionflag = false;
	/// <summary>
	/// Marks that the point is over; while it is set, FixedUpdate advances timer toward delayTime.
	/// </summary>
	public bool coroutineflag = false;
	private Vector3 ballpositionAISide  = new Vector3(0f,0f,0f);
	/// <summary>
	/// Half-width of the court in x. A bounce with x outside [-limitpointX, limitpointX] is out.
	/// </summary>
	public float limitpointX;
	/// <summary>
	/// Set on the first net hit or scored target, so neither is handled twice for the same ball.
	/// </summary>
	public bool collisionflag = false;
	private Point pointScriptVar;
	private int count = 0;
	public enum scoreEnum{
		scorePlayer,
		scoreAI,
	}
	public enum serveOnOff{
		serveOn,
		serveOff,
	}
	/// <summary>
	/// Heights at which positionCalculateAI tests where the AI could meet the ball.
	/// </summary>
	public float[] expectedHightPos;		
	/// <summary>
	/// Static, so the counts carry across ball instances. An odd count is a first fault and an even
	/// count is a double fault; both reset to 0 on a good serve.
	/// </summary>
	private static int faultCountPlayer = 0;
	private static int faultCountAI = 0;
	private Vector3 ballPositionDropPlayer = new Vector3(0f,0f,0f);
	public Vector3 ballPositionDropAI = new Vector3(0f,0f,0f);
	private Transform ballTransform;
	public GameObject[] pointPrefab;
	public GameObject[] targetbrokenPrefab;
	public float delayTime;
	public float timer;
	/// <summary>
	/// Velocities saved by ballGameState when pausing and restored when resuming.
	/// </summary>
	private Vector3 storedVelocity;
	private Vector3 storedAngVelocity;
	/// <summary>
	/// Set when this ball hits a target. If the ball leaves the court without it, the streak is
	/// reset.
	/// </summary>
	public bool streakflag = false ;
	public serveOnOff serveOnOffCheck;
	public scoreEnum senderPlayer;
	/// <summary>
	/// Overwritten by each ball's Start, so it refers to the most recently started ball.
	/// </summary>
	public static trainingBallScript instance = null;
	/// <summary>
	/// A machine ball that has left the court is destroyed after this many seconds, counted in
	/// timerDestroyMachineBall1.
	/// </summary>
	private float timerDestroyMachineBall = 10f;
	private float timerDestroyMachineBall1;
	public bool machineBallflag;
	/// <summary>
	/// Caches the transform and gravity, and subscribes ballGameState to the pause event. The
	/// subscription must be removed through removedelegateOnDestroy before the ball is destroyed.
	/// </summary>
	private void Start () {
		ballTransform = transform;
		instance =this;
		ai = AIManager.instance.ai;
		g = Physics.gravity.y;
		gameManager.instance.ballPauseState += ballGameState;
	}

	private void FixedUpdate () {
		if(coroutineflag){
			// timer is exactly 0 only on the first tick after the point ends, because it is set
			// back to 0 just before the ball is destroyed, so BallJumpOutside starts a single
			// time.
			if(timer == 0f){
				BallJumpOutside();
			}
			// Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
			timer+= Time.deltaTime;
			if(Camera.main.GetComponent<MoveCamera>()!=null){
				destroyCameramovementScript();
			}
			if(timer>= delayTime){				
				coroutineflag = false;
				Camera.main.transform.position = ballGenerator.instance.camPosition;
				if(AIController.instance != null){
					
					AIController.instance.resetaiPosition();
					// The set is still open while neither side has Ceil(totalSet/2) wins. For
					// example, totalSet 3 needs 2 wins and totalSet 5 needs 3.
					if((scoreManager.instance.AIwinCount < Mathf.Ceil(scoreManager.instance.totalSet/2f) && scoreManager.instance.PlayerwinCount < Mathf.Ceil(scoreManager.instance.totalSet/2f))){
						if(!mbsetflag){
							// serveChange is raised by one whenever a scoring call ends a set.
							// Even values call generationCoroutineTrainingAI and odd values start
							// an AI serve.
							if(ballGenerator.instance.serveChange%2 == 0){
								ballGenerator.instance.generationCoroutineTrainingAI();
							}
						else {
							ballGenerator.instance.generateBallaiServe(ai.GetComponent<AIController>());
						    }
					  }
					if(mbsetflag){
						scoreManager.instance.setwinnerPopUp();
					}
				}
					// The reset and the self-destruct run even when no AIController exists.
					timer =0f;
					removedelegateOnDestroy();
				}
			}
		}
		switch(userInput.instance.trainingModeSwitch){
		case userInput.trainingMode.aiMode :
			// The ball has left the court lengthwise. A point is decided only if neither side's
			// recorded bounce was wide and no point was already given for this ball.
			if(ballTransform.position.z<-10f||ballTransform.position.z>=25f){
				if(ballPositionDropPlayer.x >= -limitpointX && ballPositionDropPlayer.x <= limitpointX  && ballPositionDropAI.x >= -limitpointX && ballPositionDropAI.x <= limitpointX && scoreflag == false) {
					switch(senderPlayer){
					case scoreEnum.scoreAI :
						// On a serve, the sender scores only after a good serve. Without one,
						// nothing is awarded here, but the point still ends below.
						switch(serveOnOffCheck) {
						case serveOnOff.serveOn:
							if(servesucess){	
								aiScore();
							}
							break;
						case serveOnOff.serveOff:
							// The AI's ball scores if its last bounce lay within x limits and z in
							// [-4.5, 8]. For example, a bounce at (1, 0.1, 3) gives aiScore, and
							// one at z -6 gives playerScore.
							if(ballPositionDropAI.x >= -limitpointX && ballPositionDropAI.x <= limitpointX && ballPositionDropAI.z <= 8f && ballPositionDropAI.z >= -4.5f){
								aiScore();
							}else{
								playerScore();
							}
							break;
						}
						break;
						
					case scoreEnum.scorePlayer :
						switch(serveOnOffCheck) {
						case serveOnOff.serveOn:
							if(servesucess){	
								playerScore();
							}
							break;
						case serveOnOff.serveOff:
							// The player's ball scores if its bounce lay within x limits and z in
							// [8, 20]. Otherwise the AI takes the point.
							if(ballPositionDropPlayer.x >= -limitpointX && ballPositionDropPlayer.x <= limitpointX && ballPositionDropPlayer.z >= 8f  && ballPositionDropPlayer.z <= 20f){
								playerScore();
							}else{
								aiScore();
							}
							break;
						}
						break;
						
					}
				// These resets and the end-of-point flags run whichever side scored.
				AIController.instance.triggerFlagStatus = true;
				userInput.instance.resetSwipeVariableBallDestroy();
				AIController.instance.appliedAISpeed = 0f;
				coroutineflag =true;
				scoreflag = true;
				}
			}
			
			// Between z -9 and -2, ballhit1 is called once and ballhitCondflag is cleared so it
			// cannot fire again.
			if(ballTransform.position.z<=-2f){
				if(ballTransform.position.z >= -9f && userInput.instance.ballhitCondflag){
						userInput.instance.ballhit1();
						userInput.instance.ballhitCondflag = false;
					}
				}
				
				switch(senderPlayer){
				case scoreEnum.scorePlayer:
					if(ballTransform.position.x < -limitpointX || ballTransform.position.x > limitpointX ){

						// y at or below 0.2 is treated as ground contact. reflectionflag and
						// scoreflag keep a single wide bounce from being handled more than once.
						if(ballTransform.position.y <=0.2f && userInput.instance.enabled == false && reflectionflag == false && scoreflag == false){
								ai.rigidbody.velocity = AIController.instance.aiDefaultVelocity;
								reflectionflag = true;
								ballPositionDropPlayer = ballTransform.position;
								// Random.Range with ints excludes the maximum, so indexes 0 to 4
								// are chosen, and the message array needs at least five entries.
								int msgIndex = Random.Range(0,5);
								InstructionManager.instance.sendInstructionReq(InstructionManager.emotion.angry,InstructionMessage.instance.hittingOutsideMsg[msgIndex]);
							    // Volume falls with camera distance. At 20 units it is 10/20 =
							    // 0.5.
							    SoundManager.instance.BallBounceEvent(ballPositionDropPlayer,(10/(Camera.main.transform.position-ballTransform.position).magnitude));
							if(Camera.main.GetComponent<MoveCamera>() != null){
								destroyCameramovementScript();
							}
							// A wide serve raises the fault count. The second consecutive fault
							// (even count) gives the AI the point, and the first only triggers
							// faultCondition.
							switch(serveOnOffCheck) {
							case serveOnOff.serveOn:	
									faultCountPlayer ++;
									if(faultCountPlayer%2 == 0){
										ballGenerator.serveCount++;
										aiScore();
										Debug.Log("Called ai score fault");
										SoundManager.instance.faultEvent();
										scoreManager.instance.PointCondition  = "FAULT";
										
								}else if(faultCountPlayer%2 != 0){
										SoundManager.instance.serveUnsucessEvent();
										scoreManager.instance.PointCondition  = "FAULT";
									    scoreManager.instance.faultCondition();
										
								}
								break;
							case serveOnOff.serveOff:
									scoreManager.instance.PointCondition  = "OUT";
								    aiScore();
								break;
							}
							coroutineflag =true;
							scoreflag = true;
						}
					}
						// The bounce was inside the x limits, so it is judged for serve placement
						// or, in a rally, used to predict the AI's return.
						if(ballTransform.position.x >= -limitpointX){
							if(ballTransform.position.x <= limitpointX)
							{
						if(ballTransform.position.y <=0.2f && userInput.instance.enabled == false && reflectionflag == false){
								reflectionflag = true;
                                ballPositionDropPlayer = ballTransform.position;
								InstantiateTexture();
								SoundManager.instance.BallBounceEvent(ballPositionDropPlayer,(10/(Camera.main.transform.position-ballTransform.position).magnitude));
							if(Camera.main.GetComponent<MoveCamera>() != null){
								destroyCameramovementScript();
							}
								switch(serveOnOffCheck) {
								case serveOnOff.serveOn:
										// A serve from positive x must land in x [-4.25, 0] with z
										// in (genZ+12.5, genZ+17.5]. For example, genZ 0 accepts z
										// from just over 12.5 up to 17.5. A good serve resets the
										// fault count and predicts the AI's return.
										if(ballGenerator.instance.generationPointPosition.x > 0 ){
											if((ballTransform.position.x <= 0) && (ballTransform.position.x >= -4.25f) && ballTransform.position.z  > ((ballGenerator.instance.generationPointPosition.z+ 12.5f)) && ballTransform.position.z  <= (ballGenerator.instance.generationPointPosition.z + 17.5f)){
													faultCountPlayer = 0;
													servesucess = true;
													ballGenerator.serveCount++;
													positionCalculateAIServe();
												}else{
										// On a misplaced serve the point ends and the ball is
										// bounced up by mirroring its vertical velocity. For
										// example, (1, -4, 6) becomes (1, 4, 6).
										coroutineflag = true;
										faultCountPlayer++;
										incomingVelocity = rigidbody.velocity; 
										rigidbody.velocity = incomingVelocity - 2* Vector3.Dot(Vector3.up,incomingVelocity)*Vector3.up;
										if(faultCountPlayer%2 == 0){
											ballGenerator.serveCount++;
											aiScore();
											Debug.Log("ai score double fault");
											SoundManager.instance.faultEvent();
											scoreManager.instance.PointCondition  = "FAULT";
											
									}else if(faultCountPlayer%2 != 0){
											SoundManager.instance.serveUnsucessEvent();
											scoreManager.instance.PointCondition  = "FAULT";
											scoreManager.instance.faultCondition();
											
									}
								  }
							}
									// Mirror of the check above for a serve from negative x. A
									// generationPointPosition.x of exactly 0 matches neither
									// branch, so such a serve bounce is left unjudged.
									if(ballGenerator.instance.generationPointPosition.x < 0 ){
											if((ballTransform.position.x >= 0) && (ballTransform.position.x <= 4.25f) && ballTransform.position.z  > ((ballGenerator.instance.generationPointPosition.z + 12.5f)) && ballTransform.position.z  <= (ballGenerator.instance.generationPointPosition.z + 17.5f)){
													faultCountPlayer = 0;
													servesucess = true;
													ballGenerator.serveCount++;
													positionCalculateAIServe();
												}else{
										coroutineflag = true;
										faultCountPlayer++;
										incomingVelocity = rigidbody.velocity; 
										rigidbody.velocity = incomingVelocity - 2* Vector3.Dot(Vector3.up,incomingVelocity)*Vector3.up;
										if(faultCountPlayer%2 == 0){
											ballGenerator.serveCount++;
											aiScore();
											SoundManager.instance.faultEvent();
											scoreManager.instance.PointCondition  = "FAULT";
											
									}else if(faultCountPlayer%2 != 0){
											SoundManager.instance.serveUnsucessEvent();
											
											scoreManager.instance.PointCondition  = "FAULT";
											scoreManager.instance.faultCondition();
												
									}
								 }
						   }
								break;
								case serveOnOff.serveOff:
										// In a rally the bounce was in bounds, and the code
										// predicts where the ball will land on the far side with
										// the range formula v²·sin(2θ)/9.8.
										scoreManager.instance.PointCondition  = "MISS";
										if(AIController.instance != null){
										Vector3 vt = rigidbody.velocity;
										Vector3 vhr = new Vector3(vt.x,0,vt.z);
										
										// Vector3.Angle is unsigned, so this is the elevation of
										// the velocity above the horizontal. For example, v (0,
										// -5, 10) gives v² 125 and angle about 26.57°; sin 53.13°
										// is 0.8, so the distance is about 10.2.
										float angle = Vector3.Angle(vt,vhr);
										float v2 = vt.sqrMagnitude;
										float distance = (v2 * Mathf.Sin(2*angle*Mathf.Deg2Rad))/9.8f;
										ballpositionAISide = ballTransform.position + vhr.normalized*distance;
										// If the predicted landing is at z 10 or less, the AI
										// velocity is reset once.
										if(ballpositionAISide.z <= 10f && seconddropflag == false){
											if(AIController.instance != null){
												ai.rigidbody.velocity = AIController.instance.aiDefaultVelocity;
											}
												seconddropflag = true;
										}
											// ballPositionDropPlayer was set to this bounce just
											// above, so the AI intercept is computed only when the
											// bounce is at z 8 or more.
											if(ballPositionDropPlayer.z >= 8f){
												positionCalculateAI();
											}		
										}
									break;
							 }
							}
						}
					}
					break;
					case scoreEnum.scoreAI:
					
					if(ballTransform.position.x < -limitpointX || ballTransform.position.x > limitpointX ){
						// For the AI's ball, the vertical speed must be at least 1 m/s downward,
						// so a rising or rolling ball under y 0.2 is not counted as a bounce.
						if(ballTransform.position.y <=0.2f && userInput.instance.enabled == true){
							if(transform.rigidbody.velocity.y <=-1f && reflectionflag == false && scoreflag == false ){
								userInput.instance.enabled = false;
                                reflectionflag = true; 
								ballPositionDropAI = ballTransform.position;
					      		SoundManager.instance.BallBounceEvent(ballPositionDropAI,(10/(Camera.main.transform.position-ballTransform.position).magnitude));
							if(Camera.main.GetComponent<MoveCamera>() != null){
								destroyCameramovementScript();
							}	
							// AI serve faults follow the player's rules. A double fault gives the
							// player the point and advances aiserveCount.
							switch(serveOnOffCheck) {
							case serveOnOff.serveOn:
										faultCountAI ++;
								
										if(faultCountAI%2 == 0){
											ballGenerator.aiserveCount++;
											playerScore();
											SoundManager.instance.faultEvent();
											scoreManager.instance.PointCondition  = "FAULT";
											
									}else if(faultCountAI%2 != 0){
											SoundManager.instance.serveUnsucessEvent();
											scoreManager.instance.PointCondition  = "FAULT";
											scoreManager.instance.faultCondition();
											
									}
									break;
							case serveOnOff.serveOff:
										scoreManager.instance.PointCondition= "OUT";
								        playerScore();
									break;
							}
							coroutineflag = true;
							scoreflag = true;
						}
					}
				}
						if(ballTransform.position.x >= -limitpointX){
							if(ballTransform.position.x <= limitpointX){
								if(ballTransform.position.y <=0.2f && userInput.instance.enabled == true) {
									if(transform.rigidbody.velocity.y <=-1f && reflectionflag == false ){
										reflectionflag = true; 
										ballPositionDropAI = ballTransform.position;
										SoundManager.instance.BallBounceEvent(ballPositionDropAI,(10/(Camera.main.transform.position-ballTransform.position).magnitude));
										if(Camera.main.GetComponent<MoveCamera>() != null){
								                   destroyCameramovementScript();
										         }	
										InstantiateTexture();
										switch(serveOnOffCheck) {
										case serveOnOff.serveOn:
												// An AI serve from positive x must land in x [-4.25,
												// 0] with z in [aiZ-17.5, aiZ-12.5). For example,
												// aiZ 19.5 accepts z from 2 up to just under 7.
												if(ballGenerator.instance.aiServePosition.x > 0 ){
													if((ballTransform.position.x <= 0) && (ballTransform.position.x >= -4.25f) && ballTransform.position.z  < ((ballGenerator.instance.aiServePosition.z- 12.5f)) && ballTransform.position.z  >= (ballGenerator.instance.aiServePosition.z- 17.5f)){
															faultCountAI = 0;
															servesucess = true;
															ballGenerator.aiserveCount++;
															positionCalculatePlayer();
												}else{
										        coroutineflag = true;
								     			faultCountAI++;
										        incomingVelocity = rigidbody.velocity; 
										        rigidbody.velocity = incomingVelocity - 2* Vector3.Dot(Vector3.up,incomingVelocity)*Vector3.up;
												if(faultCountAI%2 == 0){
													ballGenerator.aiserveCount++;
													playerScore();
													SoundManager.instance.faultEvent();
													scoreManager.instance.PointCondition  = "FAULT";
													
											}else if(faultCountAI%2 != 0){
													SoundManager.instance.serveUnsucessEvent();
													scoreManager.instance.PointCondition  = "FAULT";
													scoreManager.instance.faultCondition();
													
											}
										}
								}
											// Mirror check for an AI serve from negative x. As on
											// the player side, an x of exactly 0 matches neither
											// branch.
											if(ballGenerator.instance.aiServePosition.x < 0 ){
													if((ballTransform.position.x >= 0) && (ballTransform.position.x <= 4.25f) && ballTransform.position.z  < ((ballGenerator.instance.aiServePosition.z - 12.5f)) && ballTransform.position.z  >= (ballGenerator.instance.aiServePosition.z - 17.5f)){
															faultCountAI = 0;
															servesucess = true;
															ballGenerator.aiserveCount++;
															positionCalculatePlayer();
												}else{
										        coroutineflag = true;
								     			faultCountAI++;
										        incomingVelocity = rigidbody.velocity; 
										        rigidbody.velocity = incomingVelocity - 2* Vector3.Dot(Vector3.up,incomingVelocity)*Vector3.up;
												if(faultCountAI%2 == 0){
													ballGenerator.aiserveCount++;
													playerScore();
													SoundManager.instance.faultEvent();
													scoreManager.instance.PointCondition  = "FAULT";
													
											}else if(faultCountAI%2 != 0){
													SoundManager.instance.serveUnsucessEvent();
													scoreManager.instance.PointCondition  = "FAULT";
													scoreManager.instance.faultCondition();
													
											}
										}
								}
										break;
										case serveOnOff.serveOff:
													// An in-bounds AI rally bounce is only reflected and
													// recorded here. The point is decided when the ball
													// leaves the court.
													scoreManager.instance.PointCondition  = "MISS";
													positionCalculatePlayer();
										break;
							          }
					             }
				              }
			              }
			              }
				break;
					}
			break;
		case userInput.trainingMode.machineMode :
			// Once the ball leaves the court it is flagged for delayed removal. If no target was
			// hit, the streak is closed, and it becomes the new best when it matches or beats it.
			if(ballTransform.position.z<-10f||ballTransform.position.z>=25f){
				machineBallflag = true;
			    if(streakflag == false && smashTargetScript.instance != null){
				     if(smashTargetScript.instance.streakCount >= smashTargetScript.instance.maxValueStreak){
					         smashTargetScript.instance.maxValueStreak = smashTargetScript.instance.streakCount;
					         smashTargetScript.instance.streakCount = 0;
				     }else{
					             smashTargetScript.instance.streakCount = 0;
				     }
			     }
		     }
			
			// Runs every tick after the ball leaves the court. The ball is switched to layer 18,
			// its trail is hidden, and it is removed after timerDestroyMachineBall seconds.
			if(machineBallflag){
				timerDestroyMachineBall1+= Time.deltaTime;
				ballTransform.gameObject.layer = 18;
				ballTransform.GetComponent<TrailRenderer>().enabled = false;
				if(timerDestroyMachineBall1>= timerDestroyMachineBall){
				removedelegateOnDestroy();
				machineBallflag = false;
				}
			}
			
			if(ballTransform.position.z<=-2f){
				// Same hit-zone trigger as in aiMode. It also sets evlatecCondflag so that later
				// target hits count.
				if(ballTransform.position.z > -9f && userInput.instance.ballhitCondflag){
					evlatecCondflag = true;
						userInput.instance.ballhit1();
						userInput.instance.ballhitCondflag = false;
					}
				}
				// Machine balls bounce with damping. The new y velocity is vy − 1.8·vy = −0.8·vy,
				// so −5 becomes 4, and the horizontal velocity is unchanged.
				if(ballTransform.position.y <=0.2f && userInput.instance.enabled == true){
					if(reflectionflag == false){
								reflectionflag = true;  
								incomingVelocity = rigidbody.velocity; 
								rigidbody.velocity = incomingVelocity - 2* Vector3.Dot(Vector3.up,incomingVelocity)*Vector3.up*0.9f;
							if(Camera.main.GetComponent<MoveCamera>() != null){
								destroyCameramovementScript();
							}
						}
					}
			break;
		// sinkMode has no per-tick handling here.
		case userInput.trainingMode.sinkMode :
			break;
		}
	}
	
	/// <summary>
	/// Reflects the served ball off the court, then estimates when and at what height it reaches z
	/// 19.5, and hands that point, the time and the bounce position to the AI.
	/// </summary>
	private void positionCalculateAIServe(){
		incomingVelocity = rigidbody.velocity; 
		rigidbody.velocity = Vector3.zero;
		rigidbody.velocity = incomingVelocity - 2* Vector3.Dot(Vector3.up,incomingVelocity)*Vector3.up;
		outgoingVelocity = rigidbody.velocity;
		Xdrop = ballTransform.position;
		vlvector = rigidbody.velocity;
		hrvector = new Vector3(vlvector.x,0,vlvector.z);
		angle = Vector3.Angle(vlvector,hrvector);
		forwardVelocity = Mathf.Sqrt((vlvector.x*vlvector.x)+(vlvector.z*vlvector.z));
		// The time to cover the z distance at the horizontal speed times cos(angle). For example,
		// z 15 with v (0, 4, 8) gives speed 8 and cos 0.894, so t = 4.5 / 7.155, about 0.63 s.
		t = ((19.5f)-(Xdrop.z))/(forwardVelocity*Mathf.Cos(angle*Mathf.Deg2Rad));
		tdrop = (vlvector.y - userInput.instance.ballVelocity.y)/g;
		// The lateral position at t uses the x velocity stored in userInput, not the ball's
		// current velocity.
		Xposition = ((userInput.instance.ballVelocity.x)*t)+(Xdrop.x);
		// Projectile height: vertical speed times t plus 0.5·g·t². Continuing the example, 4·0.63
		// − 4.905·0.397 gives about 0.57.
		ballHight = ((rigidbody.velocity.magnitude)*(Mathf.Sin(angle*Mathf.Deg2Rad)*t)+((0.5f)*(g)*(t*t)));
		hitPosition = new Vector3(Xposition,ballHight,19.5f);
		
		if(AIController.instance != null){
			AIController.instance.aiMovementServe(hitPosition,t,Xdrop);
		}
	}
	/// <summary>
	/// The ball is reflected off the court, and for each test height the code computes when and
	/// where the descending ball will reach it. Only candidates with z in [8, 25) are handed to the
	/// AI.
	/// </summary>
	private void positionCalculateAI(){
		// A stationary ball has no trajectory to predict, so nothing is changed.
		if(rigidbody.velocity.magnitude <= 0f){
			return;
		}
		incomingVelocity = rigidbody.velocity; 
		rigidbody.velocity = incomingVelocity - 2* Vector3.Dot(Vector3.up,incomingVelocity)*Vector3.up;
		outgoingVelocity = rigidbody.velocity;
		Xdrop = ballTransform.position;
		vlvector = rigidbody.velocity;
		hrvector = new Vector3(vlvector.x,0,vlvector.z);
		angle = Vector3.Angle(vlvector,hrvector);
		if(AIController.instance != null){
			// Both lists are cleared first so that the AI sees only candidates from this bounce.
			AIController.instance.selectedhitPos.Clear();
			AIController.instance.selectedhitTime.Clear();
		}
		// The magnitude times sin(elevation) equals the absolute vertical speed after the
		// reflection.
		float verticalSpeed = ((vlvector.magnitude) * Mathf.Sin (angle * Mathf.Deg2Rad));
		for (int i = 0; i < expectedHightPos.Length; i++){
			
			// This is the positive root of 0.5·g·t² + vy·t = h (the ball taken as falling at vy). For
			// example, vy 5, g 9.81, h 1 gives about 0.17 s.
			float time = Mathf.Abs((-(-verticalSpeed) - Mathf.Sqrt (verticalSpeed * verticalSpeed + 2.0f * Mathf.Abs(Physics.gravity.y) * expectedHightPos [i])) / (1f* (Physics.gravity.y)));
			// The ball is assumed to keep its horizontal speed, so distance is horizontal speed
			// times time.
			float hitDistance = hrvector.magnitude * time;
			Vector3 hitPosition = ballTransform.position + hrvector.normalized * hitDistance;
			
			// The candidate's height is set to the tested height rather than left at the ball's
			// current height.
			hitPosition = new Vector3(hitPosition.x,expectedHightPos [i],hitPosition.z);
			
			hitPosAI[i] = hitPosition;
			hitTimeAI[i] = time;

			// Only points in z [8, 25) are kept as candidates.
			if(hitPosAI[i].z < 25f && hitPosAI[i].z >=8f){
					AIController.instance.selectedhitPos.Add(hitPosAI[i]);
					AIController.instance.selectedhitTime.Add(hitTimeAI[i]);
			}
		}

		// The AI plans its move from the filled lists, and the lists are emptied afterwards for
		// the next prediction.
		if(AIController.instance != null && AIController.instance.selectedhitPos.Count!=0 && AIController.instance.selectedhitTime.Count!=0){
			AIController.instance.aimovementBall(Xdrop);
			AIController.instance.selectedhitPos.Clear();
			AIController.instance.selectedhitTime.Clear();
		}
	}
	
	/// <summary>
	/// Reflects an in-bounds bounce on the player's side and records its position. No intercept is
	/// computed for the player.
	/// </summary>
	private void positionCalculatePlayer(){
		incomingVelocity = rigidbody.velocity; 
		rigidbody.velocity = incomingVelocity - 2* Vector3.Dot(Vector3.up,incomingVelocity)*Vector3.up;
		XdropPlayer = ballTransform.position;
		
	}
// instanciating texture
	private void InstantiateTexture()
		{
		// A bounce mark is placed at the ball's x and z at a fixed height of 0.16 and removed
		// after 0.5 s.
		GameObject bounceMark =
				Instantiate(texturePrefab,
				            new Vector3(ballTransform.position.x,0.16f,ballTransform.position.z),
				            texturePrefab.transform.rotation) as GameObject;
						Destroy(bounceMark.gameObject,0.5f);
		}
	/// <summary>
	/// Callers set this before the ball is judged. It decides whether bounces are checked as a
	/// serve (placement and faults) or as a rally.
	/// </summary>
	public void serveFind (serveOnOff serveOnOffVar){
		serveOnOffCheck = serveOnOffVar;
	}
	/// <summary>
	/// Records who hit the ball, which chooses the player or AI branch for bounce and out-of-court
	/// judging.
	/// </summary>
	public void scoreFind (scoreEnum scoringPlayer){
		senderPlayer = scoringPlayer;
	}
	
	/// <summary>
	/// Moves the player's score up one step. Scores under 30 add 15, so 0, 15 and 30 are reached;
	/// 30 adds 10 to make 40. At 40-40 with no advantage the player gains advantage, and an AI
	/// advantage goes back to deuce. The set is won from advantage or from 40 against an AI score
	/// under 40. A set win sets mbsetflag and advances serveChange. If no branch matches, only the
	/// clap plays.
	/// </summary>
	private void playerScore(){
		
		SoundManager.instance.ClapEvent();
			if(scoreManager.instance.Playerscore < 30){
				scoreManager.instance.PlayerScore(scoreManager.Score.scoreAdd15);
				 scoreManager.instance.scoreSoundIndex();
		 }else if(scoreManager.instance.Playerscore >= 30 && scoreManager.instance.Playerscore < 40){
				scoreManager.instance.PlayerScore(scoreManager.Score.scoreAdd10);
				 scoreManager.instance.scoreSoundIndex();
		 }else if(scoreManager.instance.AIscore == 40 && scoreManager.instance.AIadvantage == 0 && scoreManager.instance.Playerscore == 40 && scoreManager.instance.Playeradvantage == 0){
				scoreManager.instance.PlayerScore(scoreManager.Score.scoreAdvantage);
			    scoreManager.instance.advantagePopUp(1);

		}else if(scoreManager.instance.AIadvantage == 1 && scoreManager.instance.Playerscore == 40){
				scoreManager.instance.PlayerScore(scoreManager.Score.scoreDeuce);
			    scoreManager.instance.advantagePopUp(3);

		}else if(scoreManager.instance.AIscore == 40 && scoreManager.instance.Playeradvantage == 1){
				mbsetflag = true;
				scoreManager.instance.PlayerScore(scoreManager.Score.scoreSet);
				ballGenerator.instance.serveChange = ballGenerator.instance.serveChange +1;
		}else if(scoreManager.instance.Playerscore == 40 && scoreManager.instance.AIscore < 40){
				mbsetflag = true;
				scoreManager.instance.PlayerScore(scoreManager.Score.scoreSet);
				ballGenerator.instance.serveChange = ballGenerator.instance.serveChange +1;
		}
	}
		
	/// <summary>
	/// Mirror of playerScore for the AI, but it checks an AI advantage before the deuce return. An
	/// AI advantage wins the set when the player has 40 or less, and any AI score of 40 or more
	/// wins against a player score under 40.
	/// </summary>
	private void aiScore(){
	
			SoundManager.instance.ClapEvent();
			if(scoreManager.instance.AIscore < 30){
				scoreManager.instance.AIScore(scoreManager.Score.scoreAdd15);
				scoreManager.instance.scoreSoundIndex();
		}else if(scoreManager.instance.AIscore >= 30 && scoreManager.instance.AIscore < 40){
				scoreManager.instance.AIScore(scoreManager.Score.scoreAdd10);
				scoreManager.instance.scoreSoundIndex();
		
		}else if(scoreManager.instance.AIscore == 40 && scoreManager.instance.AIadvantage == 0 && scoreManager.instance.Playerscore == 40 && scoreManager.instance.Playeradvantage == 0){
				scoreManager.instance.AIScore(scoreManager.Score.scoreAdvantage);
		        scoreManager.instance.advantagePopUp(2);
		}else if(scoreManager.instance.AIadvantage == 1 && scoreManager.instance.Playerscore <= 40){
				mbsetflag = true;
				scoreManager.instance.AIScore(scoreManager.Score.scoreSet);
				ballGenerator.instance.serveChange = ballGenerator.instance.serveChange +1;

		}else if(scoreManager.instance.AIscore == 40 &&  scoreManager.instance.Playeradvantage == 1){
				scoreManager.instance.AIScore(scoreManager.Score.scoreDeuce);
			    scoreManager.instance.advantagePopUp(3);

		}else if((scoreManager.instance.AIscore >= 40 && scoreManager.instance.Playerscore < 40)){
				mbsetflag = true;
				scoreManager.instance.AIScore(scoreManager.Score.scoreSet);
				ballGenerator.instance.serveChange = ballGenerator.instance.serveChange +1;
		}
	}
//destroying camera movement Script
	private void destroyCameramovementScript(){
		// Speed is zeroed first because Destroy removes the component only after the current
		// update loop. Callers check that the component exists before calling.
		MoveCamera currentMa = Camera.main.gameObject.GetComponent<MoveCamera>();
		currentMa.speed = 0;
		Destroy(Camera.main.GetComponent<MoveCamera>());
	}
	private void OnCollisionEnter(Collision collision){ 
		// Handled only in aiMode and only on the first net contact.
		if(collision.collider.tag == "net" && ! collisionflag && userInput.instance.trainingModeSwitch == userInput.trainingMode.aiMode)
		{
			if(gameManager.instance.NetObj!=null)
			{
	            
	            // The net animation is chosen by the x of the hit: x ≤ -3 is LeftMost, (-3, -1) is
	            // LeftMiddle, [-1, 1) is Middle, [1, 3) is RightMiddle and x ≥ 3 is RightMost. For
	            // example, x 2 plays RightMiddle.
	            if(ballTransform.position.x<=-3f)
	            {
		            gameManager.instance.NetObj.animation.CrossFade("LeftMost");
	            }
	            
	            else if(ballTransform.position.x>-3f && ballTransform.position.x<-1f)
	            {
		            gameManager.instance.NetObj.animation.CrossFade("LeftMiddle");
	            }
	            
	            else if(ballTransform.position.x>=-1f && ballTransform.position.x<1f)
	            {
		            gameManager.instance.NetObj.animation.CrossFade("Middle");
	            }
	            
	            else if(ballTransform.position.x>=1f && ballTransform.position.x<3f)
	            {
		            gameManager.instance.NetObj.animation.CrossFade("RightMiddle");
	            }
	            if(ballTransform.position.x>=3f)
	            {
		            gameManager.instance.NetObj.animation.CrossFade("RightMost");
	            }
		    }
		int msgIndex = Random.Range(0,5);
		InstructionManager.instance.sendInstructionReq(InstructionManager.emotion.angry,InstructionMessage.instance.netCollisionMsg[msgIndex]);
		SoundManager.instance.BallHitNetEvent(transform.position,1f);
		collisionflag = true;
		coroutineflag = true;
		// The ball is stopped and the point is ended. The score is decided half a second later by
		// getCollisionScore.
		transform.rigidbody.velocity = new Vector3(0f,0f,0f);
		if(AIController.instance != null){
			ai.rigidbody.velocity = AIController.instance.aiDefaultVelocity;
		}
			
		StartCoroutine(getCollisionScore());
			
	}
	}
	
	IEnumerator getCollisionScore(){
		yield return new WaitForSeconds(0.5f);
		// A ball at z 8 or less gives the AI the point, and one beyond gives it to the player.
		if(ballTransform.position.z <=8f){
			aiScore();
		}else{
			playerScore();
		}
	}
	private void OnTriggerEnter(Collider collision){ 
	    
		// Targets count only after a real swing (evlatecCondflag), and only once per ball
		// (collisionflag).
		if(!collisionflag && evlatecCondflag){
				// The streak grows on any trigger contact passing the check above, before the tag
				// is tested. Tags target30, target70 and target100 award 100, 300 and 500 points
				// with sound and prefab index 0, 1 and 2.
				smashTargetScript.instance.streakCount ++;
				streakflag = true;
			if(collision.collider.tag == "target30"){
				SoundManager.instance.boardBreakingEvent(transform.position,0);
				GameObject desctructionTarget = (GameObject)Instantiate(pointPrefab[0],collision.transform.position,Quaternion.identity);
				GameObject destructionTargetobj = (GameObject)Instantiate(targetbrokenPrefab[0],collision.transform.position,targetbrokenPrefab[0].transform.rotation);
						Destroy(destructionTargetobj,0.8f);
				pointScriptVar = (Point)desctructionTarget.GetComponent("Point");
				pointScriptVar.Point1 = 100f;
				pointScriptVar.PointPosition = collision.transform.position;
				Destroy(desctructionTarget,1f);
				smashTargetScript.instance.smashScore = smashTargetScript.instance.smashScore + 100;
			 }
			
			if(collision.collider.tag == "target70"){
				SoundManager.instance.boardBreakingEvent(transform.position,1);
				GameObject desctructionTarget = (GameObject)Instantiate(pointPrefab[1],collision.transform.position,Quaternion.identity);
				GameObject destructionTargetobj = (GameObject)Instantiate(targetbrokenPrefab[1],collision.transform.position,targetbrokenPrefab[1].transform.rotation);
						Destroy(destructionTargetobj,0.8f);
				pointScriptVar = (Point)desctructionTarget.GetComponent("Point");
				pointScriptVar.Point1 = 300f;
				pointScriptVar.PointPosition = collision.transform.position;
				Destroy(desctructionTarget,1f);
				smashTargetScript.instance.smashScore = smashTargetScript.instance.smashScore + 300;
			}
			if(collision.collider.tag == "target100"){
				SoundManager.instance.boardBreakingEvent(transform.position,2);
				GameObject desctructionTarget = (GameObject)Instantiate(pointPrefab[2],collision.transform.position,Quaternion.identity);
				GameObject destructionTargetobj = (GameObject)Instantiate(targetbrokenPrefab[2],collision.transform.position,targetbrokenPrefab[2].transform.rotation);
						Destroy(destructionTargetobj,0.8f);
				pointScriptVar = (Point)desctructionTarget.GetComponent("Point");
				pointScriptVar.Point1 = 500f;
				pointScriptVar.PointPosition = collision.transform.position;
				Destroy(desctructionTarget,1f);
				smashTargetScript.instance.smashScore = smashTargetScript.instance.smashScore + 500;
			}
			
			// After a counted contact, further contacts from this ball are blocked, game time
			// grows by one second, and all three targets are shrunk and disabled until new ones
			// are created.
			if(smashTargetScript.instance != null){
				collisionflag = true;
				smashTargetScript.instance.gameTime = smashTargetScript.instance.gameTime + 1f;
				if(TextManager.instance != null){
						TextManager.instance.profuntext();
				}
				smashTargetScript.instance.targetHitNo = smashTargetScript.instance.targetHitNo +1;
				// smashTarget needs at least three entries.
				for(int i = 0; i <3; i ++){
					smashTargetScript.instance.smashTarget[i].transform.localScale = new Vector3(0.01f,0.01f,1f);
				    smashTargetScript.instance.smashTarget[i].GetComponent<evlatecBoardScript>().enabled = false;
				}
				StartCoroutine(creation());
			}
		}
	}
    
   IEnumerator creation(){
    	// Waits until the end of the frame before createsmashTarget is called.
    	yield return new WaitForEndOfFrame();
				smashTargetScript.instance.createsmashTarget();
	}
	
	
	/// <summary>
	/// When pausing a moving ball, the script is disabled and the ball is frozen as kinematic with
	/// its velocities saved. Resuming restores them only if the saved velocity is non-zero, so a
	/// ball at rest when paused is left as it is.
	/// </summary>
	public void ballGameState(bool ballpauseflag){
      if(ballpauseflag && gameObject.rigidbody.velocity != new Vector3(0f,0f,0f)){
		   enabled = false;
		   storedVelocity = rigidbody.velocity;
           storedAngVelocity = rigidbody.angularVelocity;
           rigidbody.isKinematic = true;
           rigidbody.useGravity = false;
	      }else if(storedVelocity != new Vector3(0f,0f,0f)){
               rigidbody.isKinematic = false;
               rigidbody.useGravity = true;
               rigidbody.velocity = storedVelocity;
               rigidbody.angularVelocity = storedAngVelocity;
              enabled = true;
	}
	}
	//using delegate for implementing pause state of ball and destroing it
	public void removedelegateOnDestroy(){
      // The delegate is removed before destruction so the manager no longer calls into a destroyed
      // ball. The shadow is found by name, and the first object named Shadow(Clone) is removed.
      gameManager.instance.ballPauseState  -= ballGameState;
		Destroy(gameObject);
		GameObject shadowball =GameObject.Find("Shadow(Clone)");
		Destroy(shadowball.gameObject);
	}
	
	private void BallJumpOutside(){
		// Starts ballJump, which moves the ball to layer 18 after 0.5 s.
		StartCoroutine(ballJump(0.5f));
	}
	
	IEnumerator ballJump(float delaytime){
		yield return new WaitForSeconds(delaytime);
		ballTransform.gameObject.layer = 18;
	}
}
