// Stand-in for the game engine: meshes, materials, renderers, sound and animation keep what is set; art is a blank placeholder.
namespace UnityEngine
{
	public class Mesh : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		internal Material Copy() => (Material)MemberwiseClone();
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public class Renderer : Component
	{
		public Vector3 size = Vector3.one;
		Material shared;
		bool own;

		public Bounds bounds => new Bounds { size = Vector3.Scale(size, transform.localScale) };

		public Material material
		{
			get
			{
				if (!own)
					shared = shared == null ? new Material() : shared.Copy();
				own = true;
				return shared;
			}
			set
			{
				shared = value;
				own = false;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Animator : Behaviour
	{
	}
}
