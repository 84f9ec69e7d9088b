/*
 * One node of the bracket drawing. A node with feeder nodes _Player1 and _Player2 is a match, and
 * one without them is an entrant slot. Start draws connector lines to each feeder and a name
 * label. refreshObject then acts on _ProgressState: it recolours those lines, takes the winner's
 * name and, unless fixed, the winner's material, and drops a cross over the loser. An active node
 * reports its two entrants' names to mHandler.
 */
using UnityEngine;
using System.Collections;

public enum TournamentProgressState 
{
	Active,
	Decided_WinnerIs1,
	Decided_WinnerIs2,
	UnDecided
}

public class TournamentSectionObject : MonoBehaviour {
	
	public GameObject LinePrefab;
	public GameObject CrossPrefab;
	public GameObject TextPrefab;
	
	public GameObject _Player1;
	public GameObject _Player2;
	
	public TournamentProgressState _ProgressState = TournamentProgressState.UnDecided;
	public Vector3 LineCenterOffset = new Vector3(0, 0.2f, 0);
	
	public float _LineThickness = 0.1f;

	/// <summary>
	/// Lines drawn toward _Player1 and _Player2 respectively, three per feeder, recoloured as one
	/// set.
	/// </summary>
	private ArrayList LineSet1 = new ArrayList();
	private ArrayList LineSet2 = new ArrayList();
	
	public float mfZOffset = -2;
	public Vector3 mfTextOffset = new Vector3(0, 1 ,0);
	
	public bool _ShowTrail = false;	
	
	public bool _TextureWillNotChange = false;
	/// <summary>
	/// Name shown on the label. For a match it becomes the winner's name once decided, which is how
	/// names reach the next round.
	/// </summary>
	public string _CharacterTag = string.Empty;
	
	GameObject mTextObject;

	string Player1Tag = string.Empty;
	string Player2Tag = string.Empty;
	
	public TournamentHandler mHandler;
	
	void Start()
	{
		if(_Player1 != null)
		{
			_Player1.GetComponent<TournamentSectionObject>().setNextPost(this.gameObject);
			CreateLineSet(1, _Player1);
		}
		
		if(_Player2 != null)
		{
			_Player2.GetComponent<TournamentSectionObject>().setNextPost(this.gameObject);
			CreateLineSet(2, _Player2);
		}
		// The label is made once here; setState later only rewrites its text.
		if(TextPrefab != null){
			mTextObject = Instantiate(TextPrefab, 
								this.gameObject.transform.position + mfTextOffset, 
								TextPrefab.transform.rotation) as GameObject;
			
			mTextObject.transform.parent = transform;

			TextMesh mesh = mTextObject.GetComponent<TextMesh>();

			if(mesh != null)
			{
				mesh.text = _CharacterTag;
			}
		}
		
	}
	
	public void setNextPost(GameObject gameObject)
	{
		
	}
	
	/// <summary>
	/// Draws an elbow from this node to a feeder: a horizontal half on this node's side, a vertical
	/// joint, and a horizontal half at the feeder's height. Example: with path (4, 2, 0), offset
	/// 0.2 and set 1, the first line centres at x 1, y 0.2 with length 2. The joint sits at x 2, y
	/// 1.1 with length 1.9, and the second line centres at x 3, y 2 with length 2. Set 2 flips the
	/// offset, so its first line sits at y -0.2.
	/// </summary>
	void CreateLineSet( int setNumber, GameObject PlayerObject)
	{
		
		Vector3 LinePath = PlayerObject.transform.position - this.gameObject.transform.position;
		int uDDirection = 1;
		
		ArrayList curLineSetArray = LineSet1;
		
		if(setNumber == 2){
			uDDirection = -1;
			curLineSetArray = LineSet2;
		}
		
		// A feeder at the same position gets no lines, leaving its set empty.
		if(Vector3.Magnitude(LinePath) > 0)
		{
			Vector3 LineCenter = new Vector3(LinePath.x/4, 0, 0) + (uDDirection * LineCenterOffset);
			Vector3 LineCenter2 = new Vector3(3 *(LinePath.x/4), LinePath.y, 0);
		
			
			GameObject LeftLine = Instantiate(LinePrefab) as GameObject;
			// The three segments sit at mfZOffset, +0.1 and +0.2 in z.
			LeftLine.transform.position = this.gameObject.transform.position + LineCenter + new Vector3(0, 0, mfZOffset);
			LeftLine.transform.localScale = new Vector3( Mathf.Abs(LinePath.x / 2), _LineThickness, _LineThickness);
			curLineSetArray.Add(LeftLine);

			// Parenting after placement keeps the world positions just set.
			LeftLine.transform.parent = transform;

			GameObject vertLineSource = Instantiate(LinePrefab) as GameObject;
			vertLineSource.transform.position = this.gameObject.transform.position 
													+ new Vector3(LinePath.x / 2, ((LineCenter + LineCenter2)/2).y, 0)
													+ new Vector3(0, 0, mfZOffset + 0.1f);
			
			vertLineSource.transform.localScale = new Vector3(Mathf.Abs(LinePath.y) + _LineThickness - Mathf.Abs(LineCenterOffset.y), _LineThickness, _LineThickness);
			
			Vector3 currentEulers = vertLineSource.transform.localEulerAngles;
			
			currentEulers.Set(currentEulers.x + 90, currentEulers.y + 90, currentEulers.z + 90);
			vertLineSource.transform.localEulerAngles = currentEulers;
			curLineSetArray.Add(vertLineSource);
			
			vertLineSource.transform.parent = transform;

			GameObject RightLine = Instantiate(LinePrefab) as GameObject;
			RightLine.transform.position = this.gameObject.transform.position + LineCenter2 + new Vector3(0,0, mfZOffset + 0.2f);
			RightLine.transform.localScale = new Vector3( Mathf.Abs(LinePath.x / 2), _LineThickness, _LineThickness);
			curLineSetArray.Add(RightLine);

			RightLine.transform.parent = transform;
		}
		
	}
	
	public void refreshObject()
	{
		setState(_ProgressState);
		
	}
	
	private void setState(TournamentProgressState pState)
	{
		
		if(_Player1 != null)
		{
			// Feeder names are read afresh each time, so names decided in an earlier round reach
			// this node.
			Player1Tag = _Player1.GetComponent<TournamentSectionObject>()._CharacterTag;
		}
		
		if(_Player2 != null)
		{
			Player2Tag = _Player2.GetComponent<TournamentSectionObject>()._CharacterTag;		
		}
		
		_ProgressState = pState;
		
		
		switch (_ProgressState) 
		{
			case TournamentProgressState.Active:
				
				setLineArrayActive(LineSet1, true);
				setLineArrayActive(LineSet2, true);

				// This is how TournamentHandler learns the entrants of its current match.
				mHandler.setPlayer1And2(Player1Tag, Player2Tag);	
				break;
					
			case TournamentProgressState.Decided_WinnerIs1:
				_CharacterTag = Player1Tag;
				// The lines go black first, so a winner's trail drawn by LoadMaterialOfPlayer stays.
				setLineArrayActive(LineSet1, false);
				setLineArrayActive(LineSet2, false);
				LoadMaterialOfPlayer(1);
				
				break;
			case TournamentProgressState.Decided_WinnerIs2:
				_CharacterTag = Player2Tag;
				
				setLineArrayActive(LineSet1, false);
				setLineArrayActive(LineSet2, false);

				LoadMaterialOfPlayer(2);
				
				break;
			case  TournamentProgressState.UnDecided:

				setLineArrayActive(LineSet1, false);
				setLineArrayActive(LineSet2, false);
				
				break;
			default:
				
				break;
		
		}
		
		if(mTextObject != null)
		{
			TextMesh mesh = mTextObject.GetComponent<TextMesh>();
			
			if(mesh != null)
			{
				mesh.text = _CharacterTag;
			}
		}

	}
	
	void setLineArrayActive(ArrayList lineSet, bool pActive)
	{
		foreach (GameObject currentLine in lineSet) {
			
			if(pActive)
			{
				currentLine.renderer.material.color = Color.green;
			}
			else
			{
				currentLine.renderer.material.color = Color.black;
			}
		}
		
	}
	
	/// <summary>
	/// The winner's trail continues here only if the winner's node shows one, lighting just the
	/// winner's line set. The cross goes over the loser's node, offset -2 in z, whether or not
	/// there is a trail.
	/// </summary>
	void LoadMaterialOfPlayer(int PlayerNumber)
	{
		
		if(PlayerNumber == 1)
		{
			TournamentSectionObject player1TS = _Player1.GetComponent<TournamentSectionObject>();
			if(player1TS)
			{
				if(player1TS._ShowTrail)
				{
					_ShowTrail = true;
					setLineArrayActive(LineSet1, true);
					setLineArrayActive(LineSet2, false);
				}		
				if(!_TextureWillNotChange)
				{
				gameObject.renderer.material = _Player1.renderer.material;
				}
			}
			
			Instantiate(CrossPrefab, _Player2.transform.position + new Vector3(0, 0, -2), CrossPrefab.transform.rotation);
			
		}
		else if(PlayerNumber == 2)
		{
			TournamentSectionObject player2TS = _Player2.GetComponent<TournamentSectionObject>();
			if(player2TS)
			{
				if(player2TS._ShowTrail)
				{
					_ShowTrail = true;
					setLineArrayActive(LineSet1, false);
					setLineArrayActive(LineSet2, true);
				}	
				if(!_TextureWillNotChange)
				{
					gameObject.renderer.material = _Player2.renderer.material;
				}		
			}
			
			Instantiate(CrossPrefab, _Player1.transform.position + new Vector3(0, 0, -2), CrossPrefab.transform.rotation);
			
		}
	}
}
