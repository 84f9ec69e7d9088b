using UnityEngine;

/// <summary>
/// Spawns serve balls at alternating sides for the player and the AI and pans the main camera
/// toward each new serve. Start reads the gameManager component from the same GameObject, so both
/// must sit on it.
/// </summary>
public class ballGenerator : MonoBehaviour
{


    public GameObject trainingBall;//Gameobject to store reference to training ball
    public GameObject ball, serveobject, serveobject1;//Gameobject to store reference to Game ball
    public Transform generationPoint;//generation point of the ball
    public Vector3 generationPointPosition;//temp vairable to store the generation point of the ball
    userInput user_Input;//reference to the user_Input script
    gameManager gameManagerVar;//reference to the gameManager script
    public Vector3 camPosition;//Camera position
    public GameObject cameraMain;//game object reference to the camera
    //temp variable to store camera postion
    Vector3 camPositionServe;
    /// <summary>
    /// Even counts serve from x = -1, odd from x = 1. It is static, so the value is shared across
    /// instances and reset to 0 in Start.
    /// </summary>
    public static int serveCount;//keei track of number of serves in game play
    public Vector3 camPositionGame;//temp variable to store the camera position for easy reference

    //for singleplayer controls
    public int serveChange;
    public bool generateballPlayerflag, generateballAIflag;//flag  to generate a new ball
    public float timerBall;//timer ball for the delay    
    public float delayGenerationTime;//Delay for the serve ball to get genera
    public float delayGenerationAI;//AI Ball Generation

    //evlatec components
    public GameObject evlatecBall;

    /// <summary>
    /// Set when a new ball is spawned, and cleared once the camera's x reaches -1 or below, or 1 or
    /// above.
    /// </summary>
    bool cameraMove;//flag for camera pan

    Vector3 cameraMoveTarget;//target to pan the camera

    /// <summary>
    /// Overwritten per serve: 3 for player serves and 2 for AI serves. Update then lowers it every
    /// frame.
    /// </summary>
    float camSpeed = 2f;//Speed of the camera pan

    public Transform generationPointAI;//generation point for the ai to serve
    public Vector3 aiServePosition;
    /// <summary>
    /// Even counts place the AI ball 2 units left of generationPointAI and odd counts place it at
    /// that point. It is static and reset to 0 in Start.
    /// </summary>
    public static int aiserveCount;//keei track of number of serves in game play

    public GameObject serveBallAI;
    public GameObject aiBall, ai;

   public static ballGenerator instance = null;
    // Start is called before the first frame update
    void Start()
    {
        // Last one started wins. Other scripts reach this component through the static field.
        instance = this;

        user_Input = gameObject.GetComponent("userInput") as userInput;
        gameManagerVar = gameObject.GetComponent("gameManager") as gameManager;

        // Both camera copies begin at the same reset position. camPosition stays the fixed base
        // for every pan, so offsets never pile up.
        camPosition = gameManagerVar.resetCamPosition;
        camPositionServe = gameManagerVar.resetCamPosition;
        generationPointPosition = generationPoint.position;

        aiServePosition = generationPointAI.position;
        serveCount = 0;
        aiserveCount = 0;
    }

    // Update is called once per frame
    void Update()
    {

        // Copied every frame so other scripts can read the live camera position.
        camPositionGame = cameraMain.transform.position;

        //cameraPan
        if (cameraMove)
        {
            cameraMain.transform.position = Vector3.MoveTowards(cameraMain.transform.position, cameraMoveTarget, camSpeed * Time.deltaTime);

            // Slows the pan. At 3 units/s the speed reaches 0 after 1.5 s and then turns negative,
            // which moves the camera away from the target. So the pan must reach x = ±1 before
            // then, or it drifts back.
            camSpeed -= Time.deltaTime * 2f;

            // The pan stops only at |x| ≥ 1. A target whose x lies strictly inside (-1, 1) would
            // keep the pan running.
            if (cameraMain.transform.position.x <= -1f || cameraMain.transform.position.x >= 1f)
            {
                cameraMove = false;
            }
        }

        //generate ball in training
        if (generateballPlayerflag)
        {
            // This timer is shared with the AI branch. If both flags are set in the same frame, it
            // counts twice as fast and the first branch to fire resets it.
            timerBall += Time.deltaTime;

            if (timerBall >= delayGenerationTime)
            {
                generateBallTraining();
                generateballPlayerflag = false;
                timerBall = 0f;
            }
        }

        if (generateballAIflag)
        {
            timerBall += Time.deltaTime;

            if (timerBall >= delayGenerationAI)
            {
                // Passes the most recently spawned ball. Any later spawn during the delay replaces
                // it.
                AIController.instance.aiServe(ball);
                generateballAIflag = false;
                timerBall = 0f;
            }
        }
    }

    //generate the serve ball based on the serveCount
    public void generateBallTraining()
    {
        //change the x position of the generation based on the serve count
        generationPointPosition.x = (serveCount % 2 == 0) ? -1f : 1f;
        //generate the ball on game screen
        ball = Instantiate(trainingBall, generationPointPosition, Quaternion.identity) as GameObject;

        //assign new ball
        user_Input.AssignNewBall(ball);

        // Even serves pan the camera 1 unit left and odd serves 1 unit right, matching the ball
        // side. Y and z stay at the base camera position.
        camPositionServe.x = (serveCount % 2 == 0) ? camPosition.x - 1f : camPosition.x + 1f;
                cameraMoveTarget = new Vector3(camPositionServe.x , camPosition.y , camPosition.z);
         
        //pan the camera
        cameraMove = true;
        // Starting at 3 reaches the ±1 offset before the per-frame slowdown stalls the pan.
        camSpeed = 3f;
    }

    //Generate the ball for training
    public void generationCoroutineTrainingAI()
    {
        // Update spawns the ball after delayGenerationTime seconds and then clears this flag.
        generateballPlayerflag = true ; 
    }

    public void generateBallaiServe(AIController aiScript)
    {
           // Example: with the AI point at x = 3, even counts give 1 and odd counts give 3.
           aiServePosition.x = (aiserveCount % 2 == 0) ? generationPointAI.position.x - 2f : generationPointAI.position.x;

        ball = Instantiate(aiBall, aiServePosition, Quaternion.identity) as GameObject;

    //pan the camera
       camPositionServe.x = (aiserveCount % 2 == 0) ? camPosition.x + 1f : camPosition.x - 1f;
                // The pan goes in the opposite direction to player serves. Even AI serves move the
                // camera right.
                cameraMoveTarget = new Vector3(camPositionServe.x , camPosition.y , camPosition.z);
         
        cameraMove = true;
        camSpeed = 2f;

        //set ai position to aiscript
        aiScript.setaiservePosition(aiServePosition);

        // The AI serve runs only after the delayGenerationAI timer in Update, not right away.
        generationCoroutineServeAI();
    }
    public void generationCoroutineServeAI()
    {
        generateballAIflag = true;
    }
}
