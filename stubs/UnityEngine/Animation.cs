// Stand-in for the Unity engine: keeps the name of the last animation asked for.
namespace UnityEngine
{
	public sealed class Animation : Behaviour
	{
		internal string mPlaying = "";

		public void CrossFade(string animation)
		{
			mPlaying = animation;
		}
	}
}
