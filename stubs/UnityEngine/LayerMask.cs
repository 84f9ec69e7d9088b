// Stand-in for the Unity engine: a set of layers, one bit each.
namespace UnityEngine
{
	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask)
		{
			return mask.value;
		}
	}
}
