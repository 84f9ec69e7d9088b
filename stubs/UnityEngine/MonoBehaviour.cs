// Stand-in for the Unity engine: base of the game's scripts; coroutines run on the player loop.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool mStarted;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine tRoutine = new Coroutine(this, routine);
			PlayerLoop.StartCoroutine(tRoutine);
			return tRoutine;
		}
	}
}
