/*
 * Runs a timed round with three targets. Update counts gameTime down in steps of k seconds and
 * plays a tick that repeats faster during the last ten seconds. When gameTime reaches zero it ends
 * the round: it stores a higher score, removes balls and shadows, parks the targets and loads the
 * over screen. createsmashTarget raises the level when smashScore reaches its threshold, places
 * three boards from pofun.instance.evlatecBoard at random positions, picks a movement pattern from
 * targetHitNo and starts staggered scaling. Update then moves some targets back and forth,
 * selected by targetHit. Level is indexed by levelNumber-1, so levelNumber must be 1 or more.
 */
using UnityEngine; 
using System.Collections;

public class smashTargetScript : MonoBehaviour
{
	/// <summary>
	/// Time.time of the last countdown step. Start sets it, so the first step happens k seconds
	/// after start.
	/// </summary>
	private float calculatedGametime;
	private float calculatedGametimeSound;
	
	public float gameTime;
	/// <summary>
	/// Each countdown step subtracts k from gameTime and adds it to totalTime, which is truncated
	/// to int after the addition.
	/// </summary>
	public float k;
	public float gameTimeSound;


	public GameObject[] smashtargetPrefab;
	private int i;
	private int l;
	
	public static smashTargetScript instance;
	
	/// <summary>
	/// Slot i holds the board placed in spawn row i by createsmashTarget. Update moves these slots
	/// and delayscaling scales them.
	/// </summary>
	public GameObject[] smashTarget = new GameObject[3];
	
	machineScripts machinescriptVar;
	/// <summary>
	/// For slot i, x..y is the Random.Range span for X and z..w is the span for Z.
	/// </summary>
	public Vector4[] targetPosition;
	public int targetHitNo;
	/// <summary>
	/// In right mode a target moves toward +limitX and then back to -limitX, so its path is
	/// symmetric about x = 0.
	/// </summary>
	public float limitX;
	public float limitZmin;
	public float limitZmax;
	/// <summary>
	/// Once slot i reaches its far limit, both flags are set together and the target moves back.
	/// Both are cleared together at the near limit, so the target moves forward again.
	/// </summary>
	private bool[] moveflag = new bool[3];
	private bool[] moveflag1 = new bool[3];
	
	public int smashScore;
	public int highScore;
	public int totalTime;
	/// <summary>
	/// LevelUpValue[levelNumber-1] is the score needed to leave the current level.
	/// </summary>
	public int[] LevelUpValue;
	public int maxValueStreak;
	
	Vector3 genPos = new  Vector3();
	
	public int currntballNo;
	public int streakCount;
	
	GameObject[]  selectforDeletion;
	GameObject[]  selectfordeletionShadow;
	GameObject[]  selectforDeletionInput;
	
	/// <summary>
	/// speed[i] gives the units per second for slot i. pobabilityArray holds the weights Choose
	/// uses to pick a column l, and yPosition[l] gives the spawn height for that column.
	/// </summary>
	[System.Serializable]
	public class level
	{
		public float[] pobabilityArray;
		public float scaleReductionFactor;
		public float[] speed;
		public float[] yPosition;
	}
	
	
	/// <summary>
	/// Update has no branch for hit, so targets stay still while targetHit is hit. hit5 moves slot
	/// 0, hit10 moves slots 0 and 2, and hit15 moves all three.
	/// </summary>
	public enum hitNo
	{
		hit,
		hit5,
		hit10,
		hit15
	}
	
	
	public enum targMove
	{
		right,
		forward
	}
	
	
	public level[] Level;
	
	public level currentLevel;
	
	public int levelNumber;
	
	public targMove targetMove;
	/// <summary>
	/// Starts as hit, the first enum value, so no target moves until createsmashTarget sees
	/// targetHitNo of at least 3.
	/// </summary>
	hitNo targetHit;
	
	public float[] xScaleFinal;
	public float[] xScaleInitial;
	
	public bool scaleflag1;
	public bool scaleflag2;
	public bool scaleflag3;
	
	ScreenManager scrmanager;
	
	GameObject soundObj;
	public GameObject soundObjPrefab;
	public AudioClip timerSound;
	public AudioClip timerendSound;
	
	/// <summary>
	/// Accumulates deltaTime between tick sounds. The same timer carries across the three speed
	/// bands.
	/// </summary>
	private float timer;
	
	void Start ()
	{
		instance=this;
		calculatedGametime = Time.time;
		machinescriptVar = gameObject.GetComponent("machineScripts") as machineScripts;
		scrmanager= GameObject.FindGameObjectWithTag("ScreenManager").GetComponent<ScreenManager>();
	}

	void Update ()
	{
		// With k = 1 and gameTime = 60, sixty steps bring gameTime to 0. The end branch then runs
		// once, because enabled=false stops later Update calls.
		if(Time.time - calculatedGametime >= k)
		{
			totalTime=(int)(totalTime+k);
			gameTime = gameTime-k;
			calculatedGametime = Time.time;
			
			if(TextManager.instance!=null)
			{
				TextManager.instance.profuntext();
			}

			
			if(gameTime <= 0)
			{
				//scene end...so stop all this stuff
				enabled=false;
				// The rest of this Update call still runs after enabled is set false, including
				// the sound and movement blocks below.
				machinescriptVar.enabled=false;
				
				if(timerendSound!=null && soundObj!=null)
				{
					soundObj.audio.clip = timerendSound;
					soundObj.audio.Play();
				}	
				
				// Only a strictly higher score is stored. The gameManager value is updated before
				// DataFromDevice(false) is called.
				if(smashScore > gameManager.instance.evlatecHighScore)
				{
					highScore=smashScore;
					gameManager.instance.evlatecHighScore=highScore;
					dataStorageInDeviceManager.instance.DataFromDevice(false);
					
				}
				destroyBallInScene();
				
				for(i=0;i<3;i++)
				{
					if(smashTarget[i]!=null)
					{
						// Each remaining target is moved to (0, 1.5, -40), has its board script
						// disabled and is shrunk to 0.1 scale, which takes it out of play before
						// the screen changes.
						smashTarget[i].transform.position =new Vector3(0.0f,1.5f,-40.0f);
						smashTarget[i].gameObject.GetComponent<evlatecBoardScript>().enabled=false;
						smashTarget[i].transform.localScale =new Vector3(0.1f,0.1f,1f);
						
					
					}
				}
				
				if(streakCount >= maxValueStreak)
				{
					maxValueStreak = streakCount;
					
				}
				
				gameManager.instance.rateApp();
				scrmanager.LoadScreen("EvlatecOverScreen");
			}
		}
		
		// The tick plays every 1 s while 5 < gameTime <= 10, every 0.5 s in (2, 5] and every 0.2 s
		// in (0, 2]. gameTime changes only in steps of k, so the band switches on those steps.
		// When soundObj is null, no tick plays.
		if(gameTime <= 10 && gameTime > 5 && soundObj!=null)
		{
			timer +=Time.deltaTime;
			if(timer >= 1)
			{
				timer = 0;
				soundObj.audio.clip = timerSound;
				soundObj.audio.Play();
			}
			
		}
		else if(gameTime <= 5 && gameTime > 2 && soundObj!=null )
		{
			timer +=Time.deltaTime;
			if(timer >= 0.5f)
			{
				timer = 0;
				soundObj.audio.clip = timerSound;
				soundObj.audio.Play();
			}
			
		}
		else if(gameTime > 0 && gameTime <= 2 && soundObj!=null)
		{
			
			timer +=Time.deltaTime;
			if(timer >= 0.2f)
			{
				timer = 0;
				soundObj.audio.clip = timerSound;
				soundObj.audio.Play();
			}
			
		}
		
		// Ping-pong movement: the target moves in the positive direction while it is below the far
		// limit and moveflag is false. It reverses after reaching the limit and turns around again
		// at the near limit.
		if(targetHit == hitNo.hit5)
		{
			switch(targetMove)
			{
			
			case targMove.right:
				// If a target starts at or beyond limitX with both flags false, neither branch
				// runs and it stays where it is.
				if(smashTarget[0] != null && smashTarget[0].transform.position.x < limitX && moveflag[0]==false)
				{
					smashTarget[0].transform.Translate(Vector3.right * Time.deltaTime * Level[levelNumber-1].speed[0]);
					
					if(smashTarget[0] != null)
					{
						if(smashTarget[0].transform.position.x >= limitX)
						{
							moveflag[0] = true;
							moveflag1[0] = true;
						}
					}
				}
				else if(moveflag1[0] == true)
				{
					if(smashTarget[0] != null)
					{
						
						smashTarget[0].transform.Translate(Vector3.right * Time.deltaTime * (-1*Level[levelNumber-1].speed[0]));
						
						if(smashTarget[0] != null)
						{
							if(smashTarget[0].transform.position.x  <= -limitX)
							{
								moveflag[0] = false;
								moveflag1[0] = false;
							}
						}
					}
				}
				
				break;
			
			
			case targMove.forward:
					// Forward mode turns at limitZmax and limitZmin, which are set separately,
					// unlike the symmetric ±limitX bounds.
					if(smashTarget[0] != null && smashTarget[0].transform.position.z < limitZmax && moveflag[0]==false)
					{
						smashTarget[0].transform.Translate(Vector3.forward * Time.deltaTime * Level[levelNumber-1].speed[0]);
						
						if(smashTarget[0] != null)
						{
							if(smashTarget[0].transform.position.z >= limitZmax)
							{
								moveflag[0] = true;
								moveflag1[0] = true;
							}
						}
					}
					else if(moveflag1[0] == true && smashTarget[0] != null)
					{
						
						smashTarget[0].transform.Translate(Vector3.forward * Time.deltaTime * (-1*Level[levelNumber-1].speed[0]));
						
						if(smashTarget[0] != null)
						{
							if(smashTarget[0].transform.position.z  <= limitZmin)
							{
								moveflag[0] = false;
								moveflag1[0] = false;
							}
						}
					}
					
				break;
			}
		}
		
		if(targetHit == hitNo.hit10)
		{
			switch(targetMove)
			{
			
			case targMove.right:
				// i steps 0, 2, so slots 0 and 2 move and slot 1 stays still. i is a field that
				// createsmashTarget also uses as its loop counter.
				for(i=0; i < 3; i=i+2)
				{
					if(smashTarget[i] != null && smashTarget[i].transform.position.x < limitX && moveflag[i]==false)
					{
						smashTarget[i].transform.Translate(Vector3.right * Time.deltaTime * Level[levelNumber-1].speed[i]);
						
						if(smashTarget[i] != null)
						{
							if(smashTarget[i].transform.position.x >= limitX)
							{
								moveflag[i] = true;
								moveflag1[i] = true;
							}
						}
					}
					else if(moveflag1[i] == true && smashTarget[i] != null)
					{
						smashTarget[i].transform.Translate(Vector3.right * Time.deltaTime * (-1*Level[levelNumber-1].speed[i]));
						
						if(smashTarget[i] != null)
						{
							if(smashTarget[i].transform.position.x  <= -limitX)
							{
								moveflag[i] = false;
								moveflag1[i] = false;
							}
						}
					}
				}
				break;
			
			
			case targMove.forward:
				for(i=0; i < 3; i=i+2)
				{
					if(smashTarget[i] != null && smashTarget[i].transform.position.z < limitZmax && moveflag[i]==false)
					{
						smashTarget[i].transform.Translate(Vector3.forward * Time.deltaTime * Level[levelNumber-1].speed[i]);
						
						if(smashTarget[i] != null)
						{
							if(smashTarget[i].transform.position.z >= limitZmax)
							{
								moveflag[i] = true;
								moveflag1[i] = true;
							}
						}
					}
					else if(moveflag1[i] == true && smashTarget[i] != null)
					{
						
						smashTarget[i].transform.Translate(Vector3.forward * Time.deltaTime * (-1*Level[levelNumber-1].speed[i]));
						
						if(smashTarget[i] != null)
						{
							if(smashTarget[i].transform.position.z  <= limitZmin)
							{
								moveflag[i] = false;
								moveflag1[i] = false;
							}
						}
					}
				}
				
				break;
			}
		}
		if(targetHit == hitNo.hit15)
		{
			switch(targetMove)
			{
			
			case targMove.right:
				// All three slots move, each at its own speed[i].
				for(i=0; i < 3; i++)
				{
					if(smashTarget[i] != null && smashTarget[i].transform.position.x < limitX && moveflag[i]==false)
					{
						smashTarget[i].transform.Translate(Vector3.right * Time.deltaTime * Level[levelNumber-1].speed[i]);
						
						if(smashTarget[i] != null)
						{
							if(smashTarget[i].transform.position.x >= limitX)
							{
								moveflag[i] = true;
								moveflag1[i] = true;
							}
						}
					}
					else if(moveflag1[i] == true && smashTarget[i] != null)
					{	
						smashTarget[i].transform.Translate(Vector3.right * Time.deltaTime * (-1*Level[levelNumber-1].speed[i]));
						
						if(smashTarget[i] != null)
						{
							if(smashTarget[i].transform.position.x  <= -limitX)
							{
								moveflag[i] = false;
								moveflag1[i] = false;
							}
						}
					}
				}
				break;
			
			
			case targMove.forward:
				for(i=0; i < 3; i++)
				{
					if(smashTarget[i] != null && smashTarget[i].transform.position.z < limitZmax && moveflag[i]==false)
					{
						smashTarget[i].transform.Translate(Vector3.forward * Time.deltaTime * Level[levelNumber-1].speed[i]);
						
						if(smashTarget[i] != null)
						{
							if(smashTarget[i].transform.position.z >= limitZmax)
							{
								moveflag[i] = true;
								moveflag1[i] = true;
							}
						}
					}
					else if(moveflag1[i] == true && smashTarget[i] != null)
					{
						
						smashTarget[i].transform.Translate(Vector3.forward * Time.deltaTime * (-1*Level[levelNumber-1].speed[i]));
						
						if(smashTarget[i] != null)
						{
							if(smashTarget[i].transform.position.z  <= limitZmin)
							{
								moveflag[i] = false;
								moveflag1[i] = false;
							}
						}
					}
				}
				break;
			}
		}
		

	}
	
	/// <summary>
	/// Rises at most one level per call. Example: levelNumber 1, LevelUpValue[0] = 100, score 120
	/// gives levelNumber 2 and currentLevel = Level[1]. Spawning reads Level[levelNumber-1]
	/// directly, and above 10 the switch leaves currentLevel unchanged.
	/// </summary>
	public void createsmashTarget()
	{
		//store the present level number according to score
		
		if(smashScore >= LevelUpValue[levelNumber-1])
		{
			levelNumber=levelNumber+1;
			
			switch(levelNumber)
			{
			case 1:
				currentLevel =Level[0];
				break;
			case 2:
				currentLevel =Level[1];
				break;
			case 3:
				currentLevel =Level[2];
				break;
			case 4:
				currentLevel =Level[3];
				break;
			case 5:
				currentLevel =Level[4];
				break;
			case 6:
				currentLevel =Level[5];
				break;
			case 7:
				currentLevel =Level[6];
				break;
			case 8:
				currentLevel =Level[7];
				break;
			case 9:
				currentLevel =Level[8];
				break;
			case 10:
				currentLevel =Level[9];
				break;
			}
			
		}
		
		
		
		//get 3 random spawn points
		
		
		//arrangemnt of board is
		/*
        1 , 4 , 7
        2 , 5 , 8
        3 , 6 , 9
        */
		for(i=0; i<3; i++)
		{
			// l picks the column. The board index is i + 3*l, e.g. row 1, column 2 gives
			// evlatecBoard[7].
			l =Choose(Level[levelNumber-1].pobabilityArray);
			// X and Z come from this slot's spawn spans, and Y comes from the level's height for
			// the chosen column.
			genPos.x= Random.Range(targetPosition[i].x,targetPosition[i].y);
			genPos.y =Level[levelNumber-1].yPosition[l];
			genPos.z= Random.Range(targetPosition[i].z,targetPosition[i].w);
			
			// Each branch also enables the board's evlatecBoardScript. If Choose returns 3 or
			// more, no branch matches and smashTarget[i] keeps its previous board unmoved.
			if(i == 0)
			{
				if(l==0)
				{
					smashTarget[i] = pofun.instance.evlatecBoard[0].gameObject;
					smashTarget[i].transform.position =genPos;
					smashTarget[i].gameObject.GetComponent<evlatecBoardScript>().enabled =true;
				}
				else if(l==1)
				{
					smashTarget[i] = pofun.instance.evlatecBoard[3].gameObject;
					smashTarget[i].transform.position =genPos;
					smashTarget[i].gameObject.GetComponent<evlatecBoardScript>().enabled =true;
				}
				else if(l==2)
				{
					smashTarget[i] = pofun.instance.evlatecBoard[6].gameObject;
					smashTarget[i].transform.position =genPos;
					smashTarget[i].gameObject.GetComponent<evlatecBoardScript>().enabled =true;
				}
			}
			else if(i==1)
			{
				if(l==0)
				{
					smashTarget[i] = pofun.instance.evlatecBoard[1].gameObject;
					smashTarget[i].transform.position =genPos;
					smashTarget[i].gameObject.GetComponent<evlatecBoardScript>().enabled =true;
				}
				else if(l==1)
				{
					smashTarget[i] = pofun.instance.evlatecBoard[4].gameObject;
					smashTarget[i].transform.position =genPos;
					smashTarget[i].gameObject.GetComponent<evlatecBoardScript>().enabled =true;
				}
				else if(l==2)
				{
					smashTarget[i] = pofun.instance.evlatecBoard[7].gameObject;
					smashTarget[i].transform.position =genPos;
					smashTarget[i].gameObject.GetComponent<evlatecBoardScript>().enabled =true;
				}
			}
			else if(i==2)
			{
				if(l==0)
				{
					smashTarget[i] = pofun.instance.evlatecBoard[2].gameObject;
					smashTarget[i].transform.position =genPos;
					smashTarget[i].gameObject.GetComponent<evlatecBoardScript>().enabled =true;
				}
				else if(l==1)
				{
					smashTarget[i] = pofun.instance.evlatecBoard[5].gameObject;
					smashTarget[i].transform.position =genPos;
					smashTarget[i].gameObject.GetComponent<evlatecBoardScript>().enabled =true;
				}
				else if(l==2)
				{
					smashTarget[i] = pofun.instance.evlatecBoard[8].gameObject;
					smashTarget[i].transform.position =genPos;
					smashTarget[i].gameObject.GetComponent<evlatecBoardScript>().enabled =true;
				}
			}
		}
		
		//find out what move this nummber of ball has to follow
		if(targetHitNo >= 3  && targetHitNo <10)
		{
			targetHit = hitNo.hit5;
		}
		if(targetHitNo >= 10 && targetHitNo <20)
		{
			targetHit = hitNo.hit10;
		}
		if(targetHitNo >=20)
		{
			targetHit = hitNo.hit15;
			targetMove = targMove.forward;
		}
		
		
		//select 3 objects...scale them in suitable delay
		scaleSmashTarget();
	}
	
	/// <summary>
	/// Slots 0, 1 and 2 start scaling after 0.1, 0.5 and 0.9 s, so the targets appear one after
	/// another.
	/// </summary>
	public void scaleSmashTarget()
	{
		for(int y=0; y < 3; y++)
		{
		
			if(y==0)
			{
				StartCoroutine(delayscaling(0.1f,y));
			}
			if(y==1)
			{
				StartCoroutine(delayscaling(0.5f,y));
			}
			if(y==2)
			{
				StartCoroutine(delayscaling(0.9f,y));
			}
			
		}
	}
	
	/// <summary>
	/// Scales up smashTarget[targetIndex] after yieldtime seconds.
	/// </summary>
	IEnumerator delayscaling (float yieldtime, int targetIndex)
	{
		// The slot is read after the wait, so if createsmashTarget runs again first, the newer
		// board in that slot is the one scaled.
		yield return new WaitForSeconds(yieldtime);
		
		evlatecBoardScript evlatecScr=smashTarget[targetIndex].GetComponent("evlatecBoardScript") as evlatecBoardScript;
		evlatecScr.setScale();
	}
	/// <summary>
	/// Weighted random index. Example: weights [1, 2, 1] give a total of 4. A point of 2.5 is not
	/// below 1, so it becomes 1.5, which is below 2, and the result is 1. The last index covers a
	/// point equal to the total. An empty array returns -1.
	/// </summary>
	int Choose(float[] probArray) 
	{
		float total = 0.0f;
		
		foreach (float elem in probArray) 
		{
			total += elem;
		}
		
		float randomPoint = Random.value * total;
		
		for(int i = 0; i < probArray.Length; i++) 
		{
			if (randomPoint < probArray[i]) 
			{
				return i;
			}
			else 
			{
				randomPoint -= probArray[i];
			}
		}
		return probArray.Length-1;
	}
	
	/// <summary>
	/// Disabling stops the countdown and movement, but coroutines already started keep running. On
	/// resume only one k step fires, however long the pause lasted, because Update compares
	/// Time.time with calculatedGametime once per frame.
	/// </summary>
	public void smashTargetState(bool smashflag)
	{
		if(smashflag == true)
		{
			enabled=false;
		}
		else
		{
			enabled=true;
		}
	}
	/// <summary>
	/// Removes the sound object and every object tagged Ball or Shadow. It also clears trailflag
	/// and gameManager's ballPauseState.
	/// </summary>
	private void destroyBallInScene()
	{
		if(soundObj!=null)
		{
			Destroy(soundObj);
		}
		
		
		selectforDeletion = GameObject.FindGameObjectsWithTag("Ball");
		selectfordeletionShadow = GameObject.FindGameObjectsWithTag("Shadow");
		userInput.instance.trailflag =false;
		foreach (GameObject go in selectforDeletion)
		{
			gameManager.instance.ballPauseState = null;
			Destroy(go.gameObject);
		}
		
		foreach (GameObject go2 in selectfordeletionShadow)
		{
			Destroy(go2.gameObject);
		}
	}
	public GameObject getSoundObj()
	{
		return soundObj;
	}
	
	public float getTime()
	{
		return gameTime;
	}
	
	/// <summary>
	/// soundObj is created only when sfx is 1. Otherwise it stays null and every sound branch is
	/// skipped. Stop halts any clip the new instance started playing.
	/// </summary>
	public void createSoundObj()
	{
		if(gameManager.instance.sfx==1)
		{
			soundObj =  Instantiate(soundObjPrefab) as GameObject;
			soundObj.audio.Stop();
		}
	}
}
