/*
 * Grows the object's x and y scale a little each frame until x reaches a target computed from the
 * current level's data on the machine object's smashTargetScript. setScale works out the target
 * and switches growth on, and Update then adds scalefactor to the scale each frame until the
 * target is reached.
 */
using UnityEngine;

public class evlatecBoardScript : MonoBehaviour {
	private bool scaleflag;
	private bool alfaflag;
	private Transform mytransform;
	public float scalefact;
	public float xScaleInitial;
	public float targetAlpha;
	public float changeSpeed;
	private smashTargetScript smashTargetScrVar;
	public float scalefactor;
	private GameObject machine;
	// Use this for initialization
	void Start () {
		// The machine object may not exist yet when Start runs, so setScale looks it up again if
		// this reference is still null.
		mytransform=transform;
		machine=gameManager.instance.getmachineObj();
		if(machine!=null)
		{
			smashTargetScrVar=machine.GetComponent("smashTargetScript") as smashTargetScript;
		}
	}
	// Update is called once per frame
	void Update () {
		if(scaleflag)
		{
			// Growth stops on the first frame where x is at or above the target, so the final
			// scale can overshoot the target by up to one scalefactor step.
			mytransform.localScale+=new Vector3(scalefactor,scalefactor,0f);
			if(mytransform.localScale.x>=scalefact)
			{
				scaleflag=false;
			}
		}
	}
	public void setScale()
	{
		if(machine==null)
		{
			machine=gameManager.instance.getmachineObj();
			smashTargetScrVar=machine.GetComponent("smashTargetScript") as smashTargetScript;
		}
		if(smashTargetScrVar!=null)
		{
			// levelNumber counts from 1, so levelNumber 1 reads Level[0]. For example,
			// xScaleInitial 1.0 with a scaleReductionFactor of 0.2 gives a target x of 0.8.
			scalefact=xScaleInitial-(smashTargetScrVar.Level[(smashTargetScrVar.levelNumber-1)].scaleReductionFactor);
			scaleflag=true;
			this.enabled=true;
		}


	}
}
