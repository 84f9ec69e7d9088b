// Stand-in for the Unity engine: a trail behind a moving object; draws nothing.
namespace UnityEngine
{
	public sealed class TrailRenderer : Renderer
	{
	}
}
