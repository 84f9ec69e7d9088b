// Stand-in for the Unity engine: a running coroutine and what it waits for.
using System.Collections;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour mOwner;
		internal IEnumerator mRoutine;
		internal float mResumeTime;
		internal int mResumeFrame;
		internal bool mEndOfFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			mOwner = owner;
			mRoutine = routine;
		}
	}
}
