// Stand-in for the Unity engine: seedable random numbers; int Range excludes max, float Range includes it.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random sRandom = new System.Random();

		public static int seed
		{
			set { sRandom = new System.Random(value); }
		}

		public static float value
		{
			get { return (float)(sRandom.Next(0, 1 << 24) / (double)((1 << 24) - 1)); }
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		public static int Range(int min, int max)
		{
			return max <= min ? min : sRandom.Next(min, max);
		}
	}
}
