/*
 * Turns a mouse or touch swipe into a ball shot and launches the ball with a speed solved for a
 * chosen landing point. FixedUpdate records where a swipe starts and ends on control-layer
 * colliders and sums its length. On release it picks a serve, lob, smash or drop from the button
 * or finger count and the swipe's z direction. A serve is launched at once through ballhit. The
 * other shots only set PlayerShot and ballhitCondflag; ballhit1 later turns them into a target z
 * and launch angle for playerhit, which also predicts heights and times for AIController. The
 * component disables itself after Start and after each launch, so FixedUpdate runs only between an
 * AssignNewBall or AssignNewBall1 call and the next hit.
 */
using UnityEngine;

public class userInput : MonoBehaviour
{
	/// <summary>
	/// Swipe raycasts hit only these layers, and of the colliders hit, only those tagged
	/// "HiddenPlane" or "wall" give a start or end point.
	/// </summary>
	public LayerMask userControlLayer;
    /// <summary>
    /// Single comes from the left mouse button or one touch, Double from the right button or two
    /// touches; Double never triggers a serve and only ever picks a drop shot.
    /// </summary>
    public enum Finger { Single = 0, Double = 1, Tripple = 2 };
    /// <summary>
    /// Picked on swipe release: a swipe toward negative z gives a lob (one finger) or a drop (two
    /// fingers), and any other single-finger swipe gives a smash; ballhit1 maps each to a target z
    /// and launch angle.
    /// </summary>
    public enum shotSelection { dropShot=0,lobShot=1,smashShot=2}; 
    /// <summary>
    /// Set to smash when the swipe's force per tenth of a second reaches 9; in aiMode a smash gets
    /// its own launch angle and sound index.
    /// </summary>
    private enum smashType { normal=0, smash=1}; 
    /// <summary>
    /// Stored by trainingModevalue; it decides what AssignNewBall1 resets and which branch ballhit1
    /// and playerhit take, and in sinkMode ballhit1 only releases the ball to physics.
    /// </summary>
    public enum trainingMode { sinkMode=0,machineMode=1 ,aiMode=2}; 
    
    
    /// <summary>
    /// dx and dy sum the pointer motion while a swipe is held; only their combined length sqrt(dx²
    /// + dy²) becomes appliedForce, so their signs do not matter.
    /// </summary>
    public float dx;
    float dy;
    public float dz;
    /// <summary>
    /// appliedForce is the swipe length, capped at 2.5 on release; appliedDir is the unit direction
    /// from startPoint to endPoint.
    /// </summary>
    public float appliedForce, appliedForce1;
    public Vector3 appliedDir;
    /// <summary>
    /// World points where the swipe began and ended on the control colliders, projected to height
    /// 1.0 when a wall was hit.
    /// </summary>
    private Vector3 startPoint, endPoint;
    /// <summary>
    /// Points two units along the pointer ray; they serve only to measure swipe length and to tell
    /// whether the drag went left or right on screen.
    /// </summary>
    private Vector3 startPointScreen, endPointScreen;
    private float appliedRotation;
    /// <summary>
    /// True only on the iPhone player, where FixedUpdate reads touches; every other platform reads
    /// the mouse.
    /// </summary>
    private bool iosDevice;
    /// <summary>
    /// True from a press on the control layers until the release or long drag that ends the swipe;
    /// it gates motion summing and the release logic.
    /// </summary>
    public bool activateControl;
    private bool PlayerControlSwipeflag;

    public GameObject racket,gameplayBall;
    /// <summary>
    /// Set in Start, so it points at the last instance that started.
    /// </summary>
    public static userInput instance;
    public Vector3 ballVelocity;
    /// <summary>
    /// Set by AssignNewBall so that the next swipe is a serve; a forward single-finger swipe clears
    /// it and calls ballhit.
    /// </summary>
    public bool serveSuccessflag = false;
    
    /// <summary>
    /// Set when a release picks a lob, smash or drop; AssignNewBall1 in machineMode and
    /// resetSwipeVariableBallDestroy clear it.
    /// </summary>
    public bool ballhitCondflag = false;

    Quaternion rotation;
    public GameObject ball;
    /// <summary>
    /// Time.time at swipe start and at the release raycast hit; their difference drives
    /// calculatedTime.
    /// </summary>
    float startTime;
    float endtime;

    /// <summary>
    /// Swipe duration in tenths of a second, (endtime - startTime) * 10; it also sets the smash
    /// launch angle in ballhit1.
    /// </summary>
    float calculatedTime;
    public ballGenerator ballgeneratorScr;
    public Vector3 balldropPosPlayer;

    public playerControlScript playerContScrVar;

 
    /// <summary>
    /// smashvarTime is force per tenth of a second, zPoint the target z chosen in ballhit1, and
    /// requiredTime the predicted flight time to the landing point, set in playerhit.
    /// </summary>
    float smashvarTime,zPoint,requiredTime;
    /// <summary>
    /// Landing target for the current hit: the ball's x shifted sideways by the swipe angle and
    /// clamped between referencePointL and referencePointR, at height 0.2.
    /// </summary>
    public Vector3 xposition;
    /// <summary>
    /// speedValueMaxAImode holds the launch speed last solved in ballhit or playerhit; speed scales
    /// pointer motion into dx and dy; angleAlphaLob is the lob's launch elevation in degrees.
    /// </summary>
    public float speedValueMaxAImode,speed = 4f, angleAlphaLob;
    private float xRotation1;

    private Vector3 velocityDir;
    float angleAlphaSmash;
    /// <summary>
    /// Launch elevations in degrees for the serve in ballhit and for the drop shot in ballhit1.
    /// </summary>
    public float angleAlphaServe,angleAlphaDrop;

    /// <summary>
    /// Copy of the solved speed, written only in aiMode by playerhit and passed on to
    /// playerStamina.
    /// </summary>
    public float calculatedSpeedValue;
    /// <summary>
    /// In aiMode, playerhit runs only when the ball is at least this far from the camera along z.
    /// </summary>
    public float limitZDifference;
    /// <summary>
    /// Scratch arrays for aimovement, one slot per entry in expectedHightPosAI, so that array may
    /// hold at most five heights.
    /// </summary>
    private Vector3[] hitPosAI = new Vector3[5];
    private float[] hitTimeAI = new float[5];
    /// <summary>
    /// Heights at which aimovement predicts where and when the ball passes on its rise after the
    /// drop point; the loop stops at the first height the ball cannot reach, so they should be in
    /// ascending order.
    /// </summary>
    public float[] expectedHightPosAI;
    float xpositionConstraintPVe,xpositionConstraintNVe;
    
    /// <summary>
    /// x limits for landing targets: each target x is raised to at least referencePointL and
    /// lowered to at most referencePointR.
    /// </summary>
    public float referencePointR,referencePointL;
	
	/// <summary>
	/// Prefab that trailgeneration instantiates; trail holds the live copy.
	/// </summary>
	public GameObject trailmanager;
	
	private GameObject trail;
    /// <summary>
    /// Launch elevation in degrees for the current player shot, set in ballhit1 and read by
    /// playerhit.
    /// </summary>
    private float angleAlpha;

    /// <summary>
    /// Index passed to SoundManager.ShotEvent in aiMode: 0 drop, 1 lob, 2 normal smash, 3 smash;
    /// ballhit passes 3 directly for the serve.
    /// </summary>
    int shotIndex;
	public trainingMode trainingModeSwitch;
    public shotSelection PlayerShot;
    smashType smashtypeVar;
    Finger finger;
    public bool trailflag;
	 /// <summary>
	 /// Awake and Start together leave the component disabled after startup, so FixedUpdate does
	 /// not run until AssignNewBall or AssignNewBall1 sets enabled.
	 /// </summary>
	 void Awake()
     {
         enabled = true;
     }

    /// <summary>
    /// Both sibling components must be on this GameObject: FixedUpdate reads ballgeneratorScr, and
    /// playerhit reads both.
    /// </summary>
    void Start()
    {
        enabled = false;
        instance = this;
        ballgeneratorScr = gameObject.GetComponent("ballGenerator") as ballGenerator;
        iosDevice = (Application.platform == RuntimePlatform.IPhonePlayer)?true:false;         
        playerContScrVar = gameObject.GetComponent("playerControlScript") as playerControlScript;
    }

    /// <summary>
    /// Only stores the mode; it takes effect at the next AssignNewBall1, ballhit1 or playerhit
    /// call.
    /// </summary>
    public void trainingModevalue(trainingMode trainingModeVar)
    {
        trainingModeSwitch = trainingModeVar;


    }

    /// <summary>
    /// Each physics step, while a ball is assigned and near the camera, reads either the mouse or
    /// the touches and runs one stage of the swipe: press, drag or release.
    /// </summary>
    void FixedUpdate()
    {

        if (gameplayBall != null)
        {


            // Swipes count only while the ball's z is at most 20 units past camPositionGame.z; a
            // ball farther out ignores input.
            if ((gameplayBall.transform.position.z - ballgeneratorScr.camPositionGame.z) <= 20f)
            {


                Ray ray;


                RaycastHit hit;






                if (!iosDevice)
                {
                    // The ray is rebuilt every step from the current mouse position, so the drag
                    // and release stages use the pointer's latest place.
                    ray = Camera.main.ScreenPointToRay(Input.mousePosition);



                    if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
                    {
                        // Both screen points start equal, so the swipe length is zero until the
                        // mouse moves; dx and dy are reset for the same reason.
                        startPointScreen = ray.GetPoint(2);
                        endPointScreen = ray.GetPoint(2);

                        dx = 0;
                        dy = 0;

                        if (Physics.Raycast(ray, out hit, Mathf.Infinity, userControlLayer))
                        {
                           

                            // Only the first press of a swipe sets the start time, camera stop,
                            // finger and startPoint; a second button pressed mid-swipe only resets
                            // the screen points and sums.
                            if (activateControl == false)
                            {
                                startTime = Time.time;
                                // Speed is zeroed before Destroy because Destroy takes effect at
                                // the end of the frame; together they halt any camera move started
                                // by the previous hit.
                                if (Camera.main.GetComponent<MoveCamera>() != null)
                                {

                                    Camera.main.gameObject.GetComponent<MoveCamera>().speed = 0;
                                    Destroy(Camera.main.GetComponent<MoveCamera>());
                                }
                            
                            activateControl = true;
                            if (Input.GetMouseButtonDown(1))
                                finger = Finger.Double;
                            else if (Input.GetMouseButtonDown(0))
                                finger = Finger.Single;
                            

                            if (hit.collider.tag == "HiddenPlane")
                            {

                                startPoint = hit.point;


                            }

                            // On a wall, the point is rebuilt at height 1.0: calcDistanceToNET1 is
                            // the distance from the hit height down to 1.0 times the tangent of
                            // the ray's angle from straight down, and the point moves that far
                            // along calcRotation1's forward. Example: hit height 3 at 45 degrees
                            // gives 2 * tan 45 = 2 units.
                            if (hit.collider.tag == "wall")
                            {
                                Quaternion calcRotation1 = Quaternion.LookRotation(ray.direction);
                                calcRotation1.x = 0;

                                float calcAngleBall1 = Vector3.Angle((-Vector3.up), ray.direction);

                                float calcDistanceToNET1 = Mathf.Abs((hit.point.y - 1.0f) * Mathf.Tan(Mathf.Deg2Rad * calcAngleBall1));
                                Vector3 tempPos1 = new Vector3(hit.point.x, 1.0f, hit.point.z);
                                startPoint = tempPos1 + (calcRotation1 * Vector3.forward) * calcDistanceToNET1;
                            }
                        }
                    }
                }
                    if (activateControl == true)
                    {
                        if (Input.GetMouseButton(0) || Input.GetMouseButton(1))
                        {
                            if (Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0)
                            {
                                // Each step adds 3 * axis * speed * Time.deltaTime, which is the
                                // fixed step here; with speed 4 and a 0.02 s step, an axis reading
                                // of 1 adds 0.24.
                                dx += 3 * Input.GetAxis("Mouse X")  * speed * Time.deltaTime;
                                dy += 3 * Input.GetAxis("Mouse Y")  * speed * Time.deltaTime;
                                endPointScreen = ray.GetPoint(2);
                            }
                        }
                    }


                    // && binds tighter than ||, so this fires on a button release after at least
                    // 0.1 units of drag, or at any step where the drag reaches 0.2 units even
                    // while held. Once it fires, activateControl is false, so later steps with the
                    // same long drag do nothing until a new press resets startPointScreen.
                    if ((Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1)) && (Vector3.Distance(endPointScreen, startPointScreen) >= 0.1f) || (Vector3.Distance(endPointScreen, startPointScreen) >= 0.2f))
                    {
                        if (activateControl == true)
                        {

                            if (Physics.Raycast(ray, out hit, Mathf.Infinity, userControlLayer))
                            {
                                // endtime is taken only when the release ray hits the control
                                // layers.
                                endtime = Time.time;



                                if (hit.collider.tag == "HiddenPlane")
                                {


                                    endPoint = hit.point;


                                    // Matching the start height keeps appliedDir level when the
                                    // end lies on the HiddenPlane.
                                    endPoint.y = startPoint.y;

                                    // The end x is mirrored about the start when it disagrees with
                                    // the screen drag direction. Example: a rightward drag with
                                    // start x 1.0 and end x 0.4 gives end x 1.0 + 0.6 = 1.6, so
                                    // appliedDir.x is positive.
                                    if (endPointScreen.x >= startPointScreen.x)
                                    {

                                        if (endPoint.x < startPoint.x)
                                        {


                                            float temp = Mathf.Abs(startPoint.x - endPoint.x);

                                            endPoint.x = startPoint.x+temp;

                                        }





                                    }
                                    else
                                    {

                                        if (endPoint.x > startPoint.x)
                                        {


                                            float temp = Mathf.Abs(startPoint.x - endPoint.x);

                                            endPoint.x = startPoint.x -temp;

                                        }

                                    }

                                }


                                // Same height-1.0 projection as for the start point, followed by
                                // the same levelling and mirroring.
                                if (hit.collider.tag == "wall")
                                {
                                    Quaternion calcRotation = Quaternion.LookRotation(ray.direction);
                                    calcRotation.x = 0;

                                    float calcAngleBall = Vector3.Angle((-Vector3.up), ray.direction);

                                    float calcDistanceToNET = Mathf.Abs((hit.point.y - 1.0f) * Mathf.Tan(Mathf.Deg2Rad * calcAngleBall));

                                    Vector3 tempPos = new Vector3(hit.point.x, 1.0f, hit.point.z);
                                    endPoint = tempPos + (calcRotation * Vector3.forward) * calcDistanceToNET;



                                    endPoint.y = startPoint.y;

                                    if (endPointScreen.x >= startPointScreen.x)
                                    {

                                        if (endPoint.x < startPoint.x)
                                        {


                                            float temp = Mathf.Abs(startPoint.x - endPoint.x);

                                            endPoint.x = startPoint.x + temp;

                                        }





                                    }
                                    else
                                    {

                                        if (endPoint.x > startPoint.x)
                                        {


                                            float temp = Mathf.Abs(startPoint.x - endPoint.x);

                                            endPoint.x = startPoint.x - temp;

                                        }

                                    }



                                }

                            }

                            // Cleared before the shot is chosen, so an early return below still
                            // ends the swipe.
                            activateControl = false;

                            // Example: a 0.25 s swipe gives calculatedTime 2.5.
                            calculatedTime = (endtime - startTime) * 10;

                            appliedForce = Mathf.Sqrt((dx * dx) + (dy * dy));


                            // Force per tenth of a second: force 2.0 over calculatedTime 2.5 gives
                            // 0.8, a normal shot; force 2.0 over 0.2 gives 10, a smash. When
                            // endtime equals startTime, float division gives infinity for any
                            // nonzero force, which also counts as a smash.
                            smashvarTime = appliedForce / calculatedTime;

                            if (smashvarTime >= 9)
                            {
                                smashtypeVar = smashType.smash;

                            }
                            else
                            {
                                smashtypeVar = smashType.normal;
                            }

                            // The smash test above uses the uncapped force; only the stored value
                            // is capped, so later target distances stay bounded.
                            appliedForce = (appliedForce >= 2.5f) ? 2.5f : appliedForce;

                            // When start and end coincide, normalized gives Vector3.zero, so
                            // appliedDir.z is 0: no serve fires, and a single-finger swipe becomes
                            // a smash.
                            appliedDir = (endPoint - startPoint).normalized;


                        

                            if (finger == Finger.Single)
                            {

                                // While a serve is pending, a single-finger swipe must point
                                // toward positive z; otherwise FixedUpdate returns and the serve
                                // waits for the next swipe.
                                if (serveSuccessflag == true)
                                {
                                    if (appliedDir.z <= 0f)
                                    {
                                        return;

                                    }
                                    else
                                    {
                                        serveSuccessflag = false;

                                        ballhit();
                                    }
                                }
                                else
                                {
                                    // A swipe toward negative z picks a lob; any other direction,
                                    // or no ball, picks a smash. Either way only the flags are
                                    // set, and ballhit1 plays the shot.
                                    if (gameplayBall != null&& appliedDir.z<0)
                                    {
                                        ballhitCondflag = true;

                                        PlayerShot = shotSelection.lobShot;

                                    }
                                    else
                                    {
                                        PlayerShot = shotSelection.smashShot;
                                        ballhitCondflag = true;
                                    }



                                }


                            }

                            else
                                if (finger == Finger.Double)
                                {

                                    // A two-finger swipe never serves; otherwise only a swipe
                                    // toward negative z picks a drop shot, and other directions do
                                    // nothing.
                                    if (serveSuccessflag == true)
                                    {
                                        return;
                                    }
                                    else
                                    {




                                        if (gameplayBall != null&&appliedDir.z<0)
                                        {

                                            PlayerShot = shotSelection.dropShot;
                                            ballhitCondflag = true;
                                        }
                                        else
                                        {

                                        }
                                    }
                                }


                        }

                    }
                }

                else
                {

                    // Touch branch: the same three stages are driven by touch phases, but only the
                    // touch with fingerId 0 is handled, and each touch gets its own ray.
                    foreach (Touch touch in Input.touches)
                    {

                            ray = Camera.main.ScreenPointToRay(touch.position);


                            if (touch.fingerId == 0)
                            {
                             

                                if (touch.phase == TouchPhase.Began)
                                {
                                    // Unlike the mouse branch, every Began resets startTime, even
                                    // in the middle of a swipe.
                                    startTime = Time.time;


                                    startPointScreen = ray.GetPoint(2);
                                    endPointScreen = ray.GetPoint(2);

                                    dx = 0;
                                    dy = 0;




                                    if (Physics.Raycast(ray, out hit, Mathf.Infinity, userControlLayer))
                                    {

                                        if (activateControl == false)
                                        {
                                             if (Camera.main.GetComponent<MoveCamera>() != null)
                                             {

                                                Camera.main.gameObject.GetComponent<MoveCamera>().speed = 0;
                                                Destroy(Camera.main.GetComponent<MoveCamera>());
                                             }




                                            activateControl = true;

                                            if (hit.collider.tag == "HiddenPlane")
                                            {



                                                startPoint = hit.point;

                                            }

                                            // With three or more touches, finger keeps its value
                                            // from the previous swipe.
                                            if (Input.touchCount == 1)
                                                finger = Finger.Single;
                                            else if (Input.touchCount == 2)
                                                finger = Finger.Double;


                                            // Same wall projection as in the mouse branch.
                                            if (hit.collider.tag == "wall")
                                            {
                                                Quaternion calcRotation1 = Quaternion.LookRotation(ray.direction);
                                                calcRotation1.x = 0;

                                                float calcAngleBall1 = Vector3.Angle((-Vector3.up), ray.direction);

                                                float calcDistanceToNET1 = Mathf.Abs((hit.point.y - 1.0f) * Mathf.Tan(Mathf.Deg2Rad * calcAngleBall1));
                                                Vector3 tempPos1 = new Vector3(hit.point.x, 1.0f, hit.point.z);
                                                startPoint = tempPos1 + (calcRotation1 * Vector3.forward) * calcDistanceToNET1;
                                            }




                                        }




                                    }
                                }

                                if (activateControl == true)
                                {
                                    if (touch.phase == TouchPhase.Moved)
                                    {
                                        if (touch.deltaPosition.x != 0 || touch.deltaPosition.y != 0)
                                        {
                                            // dy subtracts the vertical delta, unlike the mouse
                                            // branch; only the squared sum is used, so the force
                                            // is the same.
                                            dx += touch.deltaPosition.x * speed * Time.deltaTime;
                                            dy -= touch.deltaPosition.y * speed * Time.deltaTime;
                                            endPointScreen = ray.GetPoint(2);
                                        }
                                    }
                                }

                                // Same release rule as the mouse branch: Ended after 0.1 units of
                                // drag, or any step at which the drag reaches 0.2 units.
                                if ((touch.phase == TouchPhase.Ended) && (Vector3.Distance(endPointScreen, startPointScreen) >= 0.1f) || (Vector3.Distance(endPointScreen, startPointScreen) >= 0.2f))
                                {

                                    if (activateControl == true)
                                    {

                                        if (Physics.Raycast(ray, out hit, Mathf.Infinity, userControlLayer))
                                        {

                                            endtime = Time.time;
                                            if (hit.collider.tag == "HiddenPlane")
                                            {


                                                endPoint = hit.point;

                                                // Level the end point with the start so that
                                                // appliedDir has no vertical part.
                                                endPoint.y = startPoint.y;

                                                if (endPointScreen.x >= startPointScreen.x)
                                                {

                                                    if (endPoint.x < startPoint.x)
                                                    {


                                                        float temp = Mathf.Abs(startPoint.x - endPoint.x);

                                                        endPoint.x = startPoint.x + temp;

                                                    }





                                                }
                                                else
                                                {

                                                    if (endPoint.x > startPoint.x)
                                                    {


                                                        float temp = Mathf.Abs(startPoint.x - endPoint.x);

                                                        endPoint.x = startPoint.x - temp;

                                                    }

                                                }

                                            }


                                            if (hit.collider.tag == "wall")
                                            {
                                                Quaternion calcRotation11 = Quaternion.LookRotation(ray.direction);
                                                calcRotation11.x = 0;

                                                float calcAngleBall11 = Vector3.Angle((-Vector3.up), ray.direction);

                                                float calcDistanceToNET11 = Mathf.Abs((hit.point.y - 1.0f) * Mathf.Tan(Mathf.Deg2Rad * calcAngleBall11));

                                                Vector3 tempPos11 = new Vector3(hit.point.x, 1.0f, hit.point.z);
                                                endPoint = tempPos11 + (calcRotation11 * Vector3.forward) * calcDistanceToNET11;


                                                if (endPointScreen.x >= startPointScreen.x)
                                                {

                                                    if (endPoint.x < startPoint.x)
                                                    {


                                                        float temp = Mathf.Abs(startPoint.x - endPoint.x);

                                                        endPoint.x = startPoint.x + temp;

                                                    }





                                                }
                                                else
                                                {

                                                    if (endPoint.x > startPoint.x)
                                                    {


                                                        float temp = Mathf.Abs(startPoint.x - endPoint.x);

                                                        endPoint.x = startPoint.x - temp;

                                                    }

                                                }



                                            }



                                        }

                                        // Same force, smash and capping steps as the mouse branch.
                                        activateControl = false;
                                        calculatedTime = (endtime - startTime) * 10;

                                        appliedForce = Mathf.Sqrt((dx * dx) + (dy * dy));


                                        smashvarTime = appliedForce / calculatedTime;


                                        if (smashvarTime >= 9)
                                        {
                                            smashtypeVar = smashType.smash;

                                        }
                                        else
                                        {
                                            smashtypeVar = smashType.normal;
                                        }


										
                                        appliedForce = (appliedForce >= 2.5f) ? 2.5f : appliedForce;
                                        appliedDir = (endPoint - startPoint).normalized;


                                        if (finger == Finger.Single)
                                        {

                                            if (serveSuccessflag == true)
                                            {
                                                 
                                                if (appliedDir.z <= 0f)
                                                {
                                                    // continue moves on to the next touch instead of
                                                    // leaving FixedUpdate; the serve waits for another
                                                    // forward swipe.
                                                    continue;

                                                }
                                                else
                                                {
                                                    serveSuccessflag = false;

                                                    ballhit();
                                                }
                                            }
                                            else
                                            {

                                                if (gameplayBall != null && appliedDir.z<0)
                                                {
                                                    ballhitCondflag = true;

                                                    PlayerShot = shotSelection.lobShot;

                                                }
                                                else
                                                {
                                                    PlayerShot = shotSelection.smashShot;
                                                    ballhitCondflag = true;
                                                }



                                            }


                                        }

                                        else
                                            if (finger == Finger.Double)
                                        {

                                            if (serveSuccessflag == true)
                                            {
                                                // Two fingers during a pending serve are ignored.
                                                continue;
                                            }
                                            else
                                            {




                                                if (gameplayBall != null&&appliedDir.z<0)
                                                {

                                                    PlayerShot = shotSelection.dropShot;
                                                    ballhitCondflag = true;
                                                }
                                                else
                                                {

                                                }
                                            }
                                        }


                                    }

                                }
                            }
                    }




                }


            }



        }

		 
    }

    /// <summary>
    /// Sets up a serve: serveSuccessflag makes the next forward single-finger swipe call ballhit,
    /// and enabling the component starts input handling.
    /// </summary>
    public void AssignNewBall(GameObject ball)
    {
        resetSwipeVariableBeforeSwipe();
        activateControl = false;
        serveSuccessflag = true;
        gameplayBall = ball;
        enabled = true;
        appliedForce = 0;
        appliedDir = new Vector3(0f, 0f, 0f);
        dx = 0;
        dy = 0;

    }

    /// <summary>
    /// Prepares a return shot for the current mode; in sinkMode nothing is reset and enabled is
    /// left as it was.
    /// </summary>
    public void AssignNewBall1(GameObject ball)
    {
		switch(trainingModeSwitch)
		{
		    case trainingMode.aiMode:
                resetSwipeVariableBeforeSwipe();
                gameplayBall = ball;
                enabled = true;
                break;

		    case trainingMode.machineMode:
                activateControl = false;
                ballhitCondflag = false;
                
                gameplayBall = ball;
                enabled = true;
                break;

        }

    }

    /// <summary>
    /// Serve: launches the ball from where it is toward z 11.0 at elevation angleAlphaServe, starts
    /// the camera moving back, scores for the player, then disables input.
    /// </summary>
    public void ballhit()
    {

        SoundManager.instance.ShotEvent(3,gameplayBall.transform.position);
        trainingBallScript.instance.serveFind(trainingBallScript.serveOnOff.serveOn);

        gameplayBall.GetComponent<Rigidbody>().isKinematic = false;
        gameplayBall.GetComponent<Rigidbody>().useGravity = true;

        // Target height 0.2 and z 11.0; x starts at the ball's x and is shifted sideways below.
        Vector3 calcBallHitPos = new Vector3(gameplayBall.transform.position.x, 0.2f, 11.0f);
        float calcDist = Vector3.Distance(gameplayBall.transform.position, calcBallHitPos);
        float calcAngle = Vector3.Angle(Vector3.forward, appliedDir);
        
        // The sideways shift is the distance times the tangent of appliedDir's angle from forward.
        // Example: distance 10 and angle 20 degrees give 10 * 0.364 = 3.64 to the right when
        // appliedDir.x is positive. Near 90 degrees the tangent grows without bound, which the
        // clamp below holds in.
        float newX = calcDist * (Mathf.Tan(Mathf.Deg2Rad * calcAngle));
        if (appliedDir.x >= 0)
        {
            xposition = calcBallHitPos + Vector3.right * newX;

            // The limits are the reference points' x, compared with the target's x.
            xpositionConstraintPVe = referencePointR;
            xpositionConstraintNVe = -referencePointL;

            // -xpositionConstraintNVe equals referencePointL, so x ends in [referencePointL,
            // referencePointR]; with L -4 and R 4, a target x of 7.1 becomes 4.
            if (xposition.x <= -xpositionConstraintNVe)
            {

                xposition.x = -xpositionConstraintNVe;
            }
            else
                if (xposition.x >= xpositionConstraintPVe)
            {


                xposition.x = xpositionConstraintPVe;
            }
        }

        if (appliedDir.x < 0)
        {
            // The mirrored case shifts left and uses the same clamp.
            xposition = calcBallHitPos - Vector3.right * newX;

            xpositionConstraintPVe = referencePointR;
            xpositionConstraintNVe = -referencePointL;

            if (xposition.x <= -xpositionConstraintNVe)
            {

                xposition.x = -xpositionConstraintNVe;
            }
            else
                if (xposition.x >= xpositionConstraintPVe)
            {


                xposition.x = xpositionConstraintPVe;
            }
        }
        // The launch speed solves the range formula for a slope, d = v²(sin(2α + β) + sin β) / (g
        // cos²β), where β is the angle between the line to the target and the horizontal and α the
        // elevation. Vector3.Angle is unsigned, so β is never negative.
        float calcLobShortDist = Vector3.Distance(gameplayBall.transform.position, xposition);
        Vector3 direction = (xposition - gameplayBall.transform.position).normalized;
        Vector3 directionR = new Vector3(direction.x, 0, direction.z).normalized;
        float angle = Vector3.Angle(direction, directionR);
        float tempValue = calcLobShortDist * Mathf.Abs(Physics.gravity.y) * Mathf.Cos(angle * Mathf.Deg2Rad) * Mathf.Cos(angle * Mathf.Deg2Rad);
        float tempValue1 = (Mathf.Sin(((2 * angleAlphaServe + angle) * Mathf.Deg2Rad)) + Mathf.Sin(angle * Mathf.Deg2Rad));
        // Example: β 0, α 45 degrees, d 10 and g 9.81 give v = sqrt(98.1 / 1) ≈ 9.9.
        speedValueMaxAImode = Mathf.Sqrt(tempValue / tempValue1);
        xRotation1 = Vector3.Angle(Vector3.forward, directionR);
        // Cross(forward, directionR).y equals directionR.x, so the yaw is positive when the target
        // lies toward +x.
        xRotation1 = (Vector3.Cross(Vector3.forward, directionR).y > 0) ? xRotation1 : -xRotation1;

        // Euler(-α, 0, 0) tips forward upward by α; the yaw then turns it toward the target.
        velocityDir = Quaternion.Euler(-angleAlphaServe,0,0)*Vector3.forward;
        velocityDir = Quaternion.Euler(0,xRotation1,0) * velocityDir;
        gameplayBall.GetComponent<Rigidbody>().velocity = velocityDir * speedValueMaxAImode;
        

      
        // A new MoveCamera moves the camera toward camPosition at a speed equal to the current x
        // gap; the next swipe press destroys it.
        Camera.main.gameObject.AddComponent<MoveCamera>();
        MoveCamera moveCameraScr = Camera.main.gameObject.GetComponent<MoveCamera>();
        moveCameraScr.speed = Mathf.Abs(Camera.main.transform.position.x - ballgeneratorScr.camPosition.x);
        moveCameraScr.dir = (ballgeneratorScr.camPosition - Camera.main.transform.position).normalized;
        moveCameraScr.targetPos = ballgeneratorScr.camPosition;
        trainingBallScript.instance.scoreFind(trainingBallScript.scoreEnum.scorePlayer);


        // Records the launch velocity and disables the component, ending input for this ball.
        resetSwipeVariableAfterHit();




    }

    /// <summary>
    /// Enables physics on the ball. Per mode and PlayerShot it sets zPoint, angleAlpha and
    /// shotIndex, then hits through playerhit when the ball is in reach; sinkMode only releases the
    /// ball.
    /// </summary>
    public void ballhit1()
    {

        gameplayBall.GetComponent<Rigidbody>().useGravity = true;

        gameplayBall.GetComponent<Rigidbody>().isKinematic = false;



        switch (trainingModeSwitch)
        {

            case trainingMode.sinkMode:

                break;
            case trainingMode.machineMode:

                switch (PlayerShot)
                {
                    case shotSelection.dropShot:

                        // appliedForce is capped at 2.5, so a drop targets z 9 to 11; force 1.25
                        // gives 4 * 1.25 / 5 + 9 = 10.
                        zPoint = 4 * appliedForce / 5f + 9;
                        angleAlpha = angleAlphaDrop;
                        // Drop and lob are picked only for swipes toward negative z, so negating z
                        // sends the shot toward positive z; x is mirrored and halved.
                        appliedDir = new Vector3(-appliedDir.x/2, appliedDir.y, -appliedDir.z);
                        shotIndex = 0;
                        break;

                    case shotSelection.lobShot:
                        // Lob targets span z 14 to 18.
                        zPoint = 8 * appliedForce / 5f + 14;
                        angleAlpha = angleAlphaLob;
                        appliedDir = new Vector3(-appliedDir.x / 2, appliedDir.y, -appliedDir.z);
                        shotIndex = 1;
                        break;

                    case shotSelection.smashShot:
                        switch (smashtypeVar)
                        {
                            case smashType.normal:
                                zPoint = 6 * appliedForce / 5f + 14;
                                // The smash angle grows with swipe duration as 20 *
                                // (calculatedTime / 10) + 5, so a 0.3 s swipe gives 11 degrees.
                                // Smash shots keep appliedDir unchanged.
                                angleAlpha =  20*(calculatedTime/10)+5;
                                shotIndex = 2;
                                break;
                            case smashType.smash:
                                zPoint = 6 * appliedForce / 5f + 14;
                                angleAlpha = 20 * (calculatedTime / 10) + 5;
                                shotIndex = 2;
                                break;

                        }
                        break;

                }


                // In machineMode the shot is played only while the ball's z lies between -9 and
                // -2.
                if (gameplayBall.transform.position.z <= -2f)
                {
                    if (gameplayBall.transform.position.z >= -9f)
                     {
                        playerhit();
                    }
                }
                break;
            case trainingMode.aiMode:

                
                trainingBallScript.instance.serveFind(trainingBallScript.serveOnOff.serveOff);



                switch (PlayerShot)
                {
                    case shotSelection.dropShot:

                        shotIndex = 0;
                        zPoint = 4 * appliedForce / 5f + 9;
                        angleAlpha = angleAlphaDrop;
                        appliedDir = new Vector3(-appliedDir.x / 2, appliedDir.y, -appliedDir.z);
                        break;

                    case shotSelection.lobShot:
                        shotIndex = 1;
                        zPoint = 8 * appliedForce / 5f + 14;
                        angleAlpha = angleAlphaLob;
                        appliedDir = new Vector3(-appliedDir.x / 2, appliedDir.y, -appliedDir.z);
                        break;

                    case shotSelection.smashShot:
                        switch (smashtypeVar)
                        {
                            case smashType.normal:
                                shotIndex = 2;
                                // aiMode smashes aim two units deeper, at z 16 to 19; a fast swipe
                                // (smash) uses a flat 3.2 degree elevation and sound index 3.
                                zPoint =  6 * appliedForce / 5f + 16;
                                angleAlpha =  20 * (calculatedTime / 10) + 8;
                                break;
                            case smashType.smash:
                                shotIndex = 3;
                                zPoint =  6 * appliedForce / 5f + 16;
                                angleAlpha =  3.2f;
                                break;

                        }
                        break;

                }

                SoundManager.instance.ShotEvent(shotIndex, gameplayBall.transform.position);

                float ballDistanceToAICamera = Mathf.Abs(gameplayBall.transform.position.z - Camera.main.transform.position.z);
                // In aiMode the shot is played only when the ball is at least limitZDifference
                // from the camera along z, an AIController exists, and ballPositionDropAI.x lies
                // between -4.35 and limitpointX.
                if (ballDistanceToAICamera>=limitZDifference)
                {
                if(AIController.instance!=null)
                {
                    if (trainingBallScript.instance.ballPositionDropAI.x <= trainingBallScript.instance.limitpointX && trainingBallScript.instance.ballPositionDropAI.x >= -4.35f)
                    {

                            playerhit(); 
                }
                }
                }

                break;

        }

    }
    /// <summary>
    /// Launches the return shot at zPoint and angleAlpha with the same target, clamp and speed
    /// formula as ballhit. It then predicts the flight for the AI, moves the camera, and updates
    /// score and stamina.
    /// </summary>
    void playerhit()
    {
        
        // The target is at the ball's x, height 0.2 and the z chosen in ballhit1.
        Vector3 xposition1 = new Vector3(gameplayBall.transform.position.x, 0.2f, zPoint);

        float calcDist = Vector3.Distance(gameplayBall.transform.position, xposition1);
        float calcAngle = Vector3.Angle(Vector3.forward, appliedDir);
        
        float newX = calcDist * (Mathf.Tan(calcAngle * Mathf.Deg2Rad));
        if (appliedDir.x >= 0)
        {
            xposition = xposition1 + Vector3.right * newX;

            xpositionConstraintPVe = referencePointR;
            xpositionConstraintNVe = -referencePointL;

            if (xposition.x <= -xpositionConstraintNVe)
            {

                xposition.x = -xpositionConstraintNVe;
            }
            else
                if (xposition.x >= xpositionConstraintPVe)
            {


                xposition.x = xpositionConstraintPVe;
            }
        }

        if (appliedDir.x < 0)
        {
            xposition = xposition1 - Vector3.right * newX;

            xpositionConstraintPVe = referencePointR;
            xpositionConstraintNVe = -referencePointL;

            if (xposition.x <= -xpositionConstraintNVe)
            {

                xposition.x = -xpositionConstraintNVe;
            }
            else
                if (xposition.x >= xpositionConstraintPVe)
            {


                xposition.x = xpositionConstraintPVe;
            }
        }
        float calcLobShortDist = Vector3.Distance(gameplayBall.transform.position, xposition);
        Vector3 direction = (xposition - gameplayBall.transform.position).normalized;
        Vector3 directionR = new Vector3(direction.x, 0, direction.z).normalized;
        float angle = Vector3.Angle(direction, directionR);
        float tempValue = calcLobShortDist * Mathf.Abs(Physics.gravity.y) * Mathf.Cos(angle * Mathf.Deg2Rad) * Mathf.Cos(angle * Mathf.Deg2Rad);
        float tempValue1 =(Mathf.Sin(((2*angleAlpha+angle)*Mathf.Deg2Rad)) + Mathf.Sin(angle*Mathf.Deg2Rad));
        // Same slope range formula as in ballhit, with angleAlpha as the elevation.
        speedValueMaxAImode = Mathf.Sqrt(tempValue/tempValue1);

        // Yaw is taken from the horizontal direction, as in ballhit.
        xRotation1 = Vector3.Angle(Vector3.forward, directionR);
        xRotation1 = (Vector3.Cross(Vector3.forward, directionR).y > 0) ? xRotation1 : -xRotation1;

        velocityDir = Quaternion.Euler(-angleAlpha, 0, 0) * Vector3.forward;
        velocityDir = Quaternion.Euler(0, xRotation1, 0) * velocityDir;

        // sinkMode sets no velocity here.
        switch (trainingModeSwitch)
        {
            case trainingMode.aiMode:
                calculatedSpeedValue = speedValueMaxAImode;
                // The velocity is written only when the product is nonzero; a zero speed, from a
                // target at the ball, leaves the current velocity.
                if (velocityDir * calculatedSpeedValue != Vector3.zero)
                {
                    gameplayBall.GetComponent<Rigidbody>().velocity = velocityDir * calculatedSpeedValue;
                }
                break;

            case trainingMode.machineMode:
               
                if (velocityDir * speedValueMaxAImode != Vector3.zero)
                {
                    gameplayBall.GetComponent<Rigidbody>().velocity = velocityDir * speedValueMaxAImode;
                }
                break;
        }
        Vector3 ballhitPositionY = gameplayBall.transform.position;
        Vector3 eV = gameplayBall.GetComponent<Rigidbody>().velocity;
        #region ACTUALLY TO BE EXECUTED

        // Time of flight on the slope, T = 2v sin(α + β) / (g cos β). Example: β 0, α 45, v 10 and
        // g 9.81 give 2 * 7.07 / 9.81 ≈ 1.44 s.
        float branchLength = eV.magnitude * Mathf.Sin((angleAlpha+angle) * Mathf.Deg2Rad);
        requiredTime = (2*branchLength)/(Mathf.Abs(Physics.gravity.y) * Mathf.Cos(Mathf.Deg2Rad * angle));

        float branchWidth = (eV.sqrMagnitude) * ((Mathf.Sin((2 * angleAlpha + angle) * Mathf.Deg2Rad)) + Mathf.Sin(angle * Mathf.Deg2Rad));
        float hypotheneuseOfTri = Mathf.Abs(Physics.gravity.y) * ((Mathf.Cos(angle * Mathf.Deg2Rad) * Mathf.Cos(angle * Mathf.Deg2Rad)));
        // Range along the slope from the same formula used for the speed, so it matches
        // calcLobShortDist when the velocity was just set. Example: β 0, α 45 and v 10 give 100 /
        // 9.81 ≈ 10.2.
        float displacemnetValue = branchWidth / hypotheneuseOfTri;
        // The drop point is laid out from the hit position along appliedDir.
        Vector3 expectedBallDropPosition = ballhitPositionY + appliedDir.normalized * displacemnetValue;

        float tempNewValue = Mathf.Sin((angleAlpha) * Mathf.Deg2Rad) * Mathf.Sin((angleAlpha ) * Mathf.Deg2Rad);
        // Vertical speed on reaching height 0.2, from v_y² = (v sin α)² + 2g(h - 0.2). Example: v
        // 10, α 45 and h 1.2 give sqrt(50 + 19.62) ≈ 8.34.
        float verticalSpeed = Mathf.Sqrt((eV.sqrMagnitude) * tempNewValue + 2 * Mathf.Abs(Physics.gravity.y) * (ballhitPositionY.y - 0.2f));

        // With a positive y, aimovement treats this as an upward launch from the drop point at the
        // speed the ball arrives there.
        Vector3 newVelocityCheck = new Vector3(eV.x, verticalSpeed, eV.z);
        #endregion

        if (AIController.instance != null)
        {
            aimovement(newVelocityCheck, expectedBallDropPosition);
        }

        Camera.main.gameObject.AddComponent<MoveCamera>();
        MoveCamera moveCameraScr = Camera.main.gameObject.GetComponent<MoveCamera>();
        // The camera speed scales the x gap by playerSpeed / 100.
        moveCameraScr.speed = (playerContScrVar.playerSpeed * Mathf.Abs(Camera.main.transform.position.x - ballgeneratorScr.camPosition.x))/100f;
        moveCameraScr.dir = (ballgeneratorScr.camPosition - Camera.main.transform.position).normalized;
        moveCameraScr.targetPos = ballgeneratorScr.camPosition;
        trainingBallScript.instance.scoreFind(trainingBallScript.scoreEnum.scorePlayer);

        // Input is disabled through resetSwipeVariableAfterHit only when an AIController or
        // machineScripts instance exists.
        if (AIController.instance != null|| machineScripts.instance!=null)
        {
            trainingBallScript.instance.scoreFind(trainingBallScript.scoreEnum.scorePlayer);
            resetSwipeVariableAfterHit();
            
        }
        // calculatedSpeedValue is updated only in aiMode, so in machineMode this passes the last
        // aiMode value, or zero.
        playerContScrVar.playerStamina(ballhitPositionY, moveCameraScr.speed,calculatedSpeedValue);
    }

 
    /// <summary>
    /// For each height in expectedHightPosAI below the apex, predicts where and when the ball
    /// passes on its rise after the drop point. Points under z 25 go into AIController's lists, and
    /// AI movement starts when any remain and the drop x is within ±limitpointX.
    /// </summary>
    void aimovement(Vector3 vlvector, Vector3 balldropPos)
    {
        Vector3 XZvlvector = new Vector3(vlvector.x, 0, vlvector.z);
        // alpha is the vector's elevation above the horizontal.
        float alphavlvector = Vector3.Angle(vlvector, XZvlvector);

        // The lists are cleared before filling, so they hold only this shot's predictions.
        if(AIController.instance.selectedhitPosUserInput!=null)
        {
            AIController.instance.selectedhitPosUserInput.Clear();
            AIController.instance.selectedhitTimeUserInput.Clear();

        }


        float YVelocity = vlvector.magnitude * Mathf.Sin(alphavlvector * Mathf.Deg2Rad);
       
        // Apex height v_y² / 2g; gravity.y is negative, hence the minus. Example: v_y 8.34 and g
        // 9.81 give about 3.55.
        float YvalueMaxH = -(YVelocity * YVelocity) / ((2 * Physics.gravity.y));
        // hitPosAI and hitTimeAI have five slots, so a sixth height throws on indexing.
        for (int i = 0; i < expectedHightPosAI.Length; i++)
        {
           
           
            // A height at or above the apex cannot be reached; the loop stops at the first one, so
            // any later height is skipped even if it is lower.
            if (expectedHightPosAI[i] >= YvalueMaxH)
            {
                break;
            }
            
            // This is the time to rise to height h from launch speed vy: |(vy - sqrt(vy² - 2g·h)) /
            // g|. Example: vy 5 and h 1 give about 0.27 s.
            float time1 = Mathf.Abs((-(-YVelocity) - Mathf.Sqrt((YVelocity * YVelocity) - (2 * Mathf.Abs(Physics.gravity.y) * (expectedHightPosAI[i]))))/ (1*Physics.gravity.y));

            // Horizontal speed times rise time gives the distance from the drop point.
            float displacementZ = XZvlvector.magnitude * time1;

            Vector3 hitpos = balldropPos + XZvlvector.normalized * displacementZ;

            hitpos = new Vector3(hitpos.x, expectedHightPosAI[i], hitpos.z);
            hitPosAI[i] = hitpos;
            
            // Total time from the hit: the flight to the drop point plus the rise to this height.
            hitTimeAI[i] = time1 + requiredTime;
            // Only points with z below 25 are offered to the AI.
            if (hitPosAI[i].z < 25f)
            {
                AIController.instance.selectedhitPosUserInput.Add(hitPosAI[i]);
                AIController.instance.selectedhitTimeUserInput.Add(hitTimeAI[i]);
            }

        }
        // AI movement starts only when there is at least one prediction and the drop x is within
        // ±limitpointX.
        if(AIController.instance.selectedhitPosUserInput.Count!=0&&AIController.instance.selectedhitTimeUserInput.Count!=0&&balldropPos.x >= -trainingBallScript.instance.limitpointX&&balldropPos.x <= trainingBallScript.instance.limitpointX)
        {
            AIController.instance.aiMovement(balldropPos);
        }
          

      }

    /// <summary>
    /// Called after every launch: clears reflectionflag, saves the launch velocity in ballVelocity,
    /// clears the swipe, and disables the component until a new ball is assigned.
    /// </summary>
    void resetSwipeVariableAfterHit()
    {
        trainingBallScript.instance.reflectionflag = false;
        ballVelocity = gameplayBall.GetComponent<Rigidbody>().velocity;
        activateControl = false;
        appliedForce = 0;
        appliedDir = new Vector3(0f, 0f, 0f);
        dx = 0;
        dy = 0;
        enabled = false;
    }

    /// <summary>
    /// Clears the swipe and ballhitCondflag; the component ends disabled despite the first
    /// assignment.
    /// </summary>
    public void resetSwipeVariableBallDestroy()
    {
        enabled = true;
        ballhitCondflag = false;
        activateControl = false;
        appliedForce = 0;
        appliedDir = new Vector3(0f, 0f, 0f);
        dx = 0;
        dy = 0;
        enabled = false;
    }
    /// <summary>
    /// Clears only the swipe sums; the serve and control flags are left to the caller.
    /// </summary>
    void resetSwipeVariableBeforeSwipe()
    {
        appliedForce = 0;
        appliedDir = Vector3.zero;
        dx = 0;
        dy = 0;
    }

	
	
	
	/// <summary>
	/// Creates at most one trail copy while trail is set.
	/// </summary>
	public void trailgeneration()
	{
		
		if(trail==null)
		{
		
		trail = Instantiate(trailmanager) as GameObject;
		}
		
		
	}
	
	/// <summary>
	/// Unity's == treats a destroyed object as null once destruction completes at the end of the
	/// frame, so a later trailgeneration can create a new trail.
	/// </summary>
	public void traildestroy()
	{
		
		if(trail!=null)
		{
		
		Destroy(trail.gameObject);
		}
	
		
		
	}

   
}
