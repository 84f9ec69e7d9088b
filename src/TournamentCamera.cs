using UnityEngine;

/// <summary>
/// Camera of a tournament bracket view. When it starts it makes its bracket and hands the bracket's
/// handler the delegate set on this camera, so the handler registers itself with it in its own Start.
/// </summary>
public class TournamentCamera : MonoBehaviour
{
	public TournamentDelegate _TournamentDelegate;
	public GameObject _BracketPrefab;

	void Start()
	{
		// The bracket is made here rather than in the prefab, so its handler's Start runs after the
		// delegate has been handed on.
		GameObject bracket = Instantiate(_BracketPrefab) as GameObject;
		TournamentHandler handler = bracket.GetComponent<TournamentHandler>();
		handler._delegate = _TournamentDelegate;
		handler._ScrollScr = GetComponent<CScrollerScr>();
	}
}
