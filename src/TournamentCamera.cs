using UnityEngine;

/// <summary>
/// Camera of a tournament bracket view.
/// </summary>
public class TournamentCamera : MonoBehaviour
{
	public TournamentDelegate _TournamentDelegate;
}
