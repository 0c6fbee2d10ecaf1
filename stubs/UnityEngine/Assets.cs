// Stand-in for the Unity engine (UnityEngine): textures, text, fonts, skins and the media
// components. They keep the state the game sets and do nothing else: no sound or picture here.
namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 64;
		public int height = 64;
	}

	// A blank placeholder: a name and a size.
	public class Texture2D : Texture
	{
		public Texture2D(string name, int width, int height)
		{
			this.name = name;
			this.width = width;
			this.height = height;
		}
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(string name) { this.name = name; }
	}

	public class TextAsset : Object
	{
		public readonly string text;

		public TextAsset(string text) { this.text = text; }
	}

	public class Font : Object
	{
		public Font(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class GUIStyle
	{
		public int fontSize;
		public Font font;
		public Vector2 contentOffset;
	}

	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
		public GUIStyle window = new GUIStyle();
		public GUIStyle box = new GUIStyle();

		public GUISkin(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public bool loop;
		public bool playOnAwake;
		public bool isPlaying;

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		public bool isPlaying;
		public int rewinds;

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }

		public void Rewind() { rewinds++; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minSize, maxSize, minEmission, maxEmission;
	}

	public class SkinnedMeshRenderer : Component
	{
	}
}
