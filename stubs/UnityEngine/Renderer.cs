// Stand-in for the Unity engine: draws nothing; keeps its material and whether it is on.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		bool mOwnMaterial;

		/// <summary>This renderer's own copy of its material.</summary>
		public Material material
		{
			get
			{
				if (!mOwnMaterial)
				{
					Material tCopy = new Material();
					if (sharedMaterial != null)
					{
						tCopy.name = sharedMaterial.name;
						tCopy.color = sharedMaterial.color;
					}
					sharedMaterial = tCopy;
					mOwnMaterial = true;
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; mOwnMaterial = false; }
		}
	}
}
