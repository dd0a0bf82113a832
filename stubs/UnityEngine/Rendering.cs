// Stand-in for Unity's render, camera and audio objects: they hold what the code sets; nothing is drawn or heard.
namespace UnityEngine
{
	public class Texture : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Shader : Object
	{
		public static bool allShadersWarmedUp;
		public static Shader Find(string name) => new Shader { name = name };
		public static void WarmupAllShaders() { allShadersWarmedUp = true; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		/// <summary>This renderer's own material instances.</summary>
		public Material[] materials = { new Material() };
		public Material material => materials[0];
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.all)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera cam) return cam;
				return null;
			}
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool playOnAwake = true;
		public AudioClip clip;
		/// <summary>How many times Play was called; no sound is made.</summary>
		public int playCount;
		public void Play() { playCount++; }
	}

	public class Animator : Behaviour
	{
		readonly System.Collections.Generic.Dictionary<string, bool> bools = new System.Collections.Generic.Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}
}
