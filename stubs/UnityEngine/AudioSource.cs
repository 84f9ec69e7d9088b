// Stand-in for the Unity engine: keeps its clip, volume and whether it plays; no sound is made.
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		float mVolume = 1f;
		internal bool mPlaying;
		internal static AudioClip sLastClipAtPoint;

		public float volume
		{
			get { return mVolume; }
			set { mVolume = value < 0f ? 0f : (value > 1f ? 1f : value); }
		}

		public bool isPlaying { get { return mPlaying && clip != null; } }

		public void Play() { mPlaying = true; }
		public void Stop() { mPlaying = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			sLastClipAtPoint = clip;
		}
	}
}
