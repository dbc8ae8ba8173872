// Stand-in for the Unity engine's assets, renderers and cameras (the engine is absent here; no
// renderer runs, so nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Mesh : Object
	{
	}

	public class Material : Object
	{
		private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public void SetTexture(string name, Texture value) { textures[name] = value; }

		public Texture GetTexture(string name)
		{
			Texture value;
			textures.TryGetValue(name, out value);
			return value;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>No renderer runs here, so this is false unless the host sets it.</summary>
		public bool isVisible { get; set; }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	public class Camera : Behaviour
	{
		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject tagged in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera camera = tagged.GetComponent<Camera>();
					if (camera != null && camera.enabled)
						return camera;
				}
				return null;
			}
		}

		/// <summary>A plain mapping: with no screen here, a world point is its own screen point.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return position;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
	}

	public class Button : Behaviour
	{
	}
}
