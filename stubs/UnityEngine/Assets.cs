// Rendering, audio, animation, particle and physics types: they keep their values and do nothing more (no renderer,
// no audio device, no physics here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public Texture() { }
	}
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>
		/// Nothing is packed and this texture keeps its size. The rects split the atlas into equal
		/// vertical strips in the order given, and padding and maximum size are ignored. For
		/// example, three textures give x = 0, 1/3 and 2/3, each 1/3 wide and full height. Unity
		/// packs the images and resizes this texture.
		/// </summary>
		public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize, bool makeNoLongerReadable)
		{
			Rect[] rects = new Rect[textures.Length];
			for (int i = 0; i < rects.Length; i++) rects[i] = new Rect((float)i / rects.Length, 0, 1f / rects.Length, 1);
			return rects;
		}
	}
	public sealed class Shader : Object
	{
		/// <summary>
		/// Every name gives a new shader, with no check that it exists. Unity answers null for a
		/// shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
		public bool isSupported { get { return true; } }
	}
	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; name = shader?.name; }
		public Shader shader { get; set; }
		public Texture mainTexture { get; set; }
		public Color color { get; set; } = Color.white;
		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; } = Vector2.one;
		public int renderQueue { get; set; } = 2000;
		public void SetFloat(string n, float v) { properties[n] = v; }
		public void SetColor(string n, Color v) { properties[n] = v; }
		public Color GetColor(string n) { return properties.TryGetValue(n, out object v) ? (Color)v : n == "_Color" ? color : default(Color); }
		public void SetTexture(string n, Texture t) { properties[n] = t; }
		public void SetTextureOffset(string n, Vector2 v) { properties[n + "_ST_offset"] = v; }
		public void SetTextureScale(string n, Vector2 v) { properties[n + "_ST_scale"] = v; }
	}
	public sealed class Font : Object { }
	public class TextAsset : Object
	{
		public string text { get; set; } = "";
	}
	public sealed class Mesh : Object
	{
		public Vector2[] uv { get; set; } = new Vector2[0];
	}

	public class Renderer : Component
	{
		Material[] materialList = new Material[0];
		public bool enabled { get; set; } = true;
		/// <summary>
		/// Gives the first material itself, made with a null shader when the list is empty. Unity's
		/// renderer.material gives an instance copied from the shared material.
		/// </summary>
		public Material material
		{
			get { if (materialList.Length == 0) materialList = new[] { new Material((Shader)null) }; return materialList[0]; }
			set { if (materialList.Length == 0) materialList = new Material[1]; materialList[0] = value; }
		}
		public Material[] materials { get { return materialList; } set { materialList = value; } }
	}
	public sealed class MeshFilter : Component
	{
		Mesh m = new Mesh();
		public Mesh mesh { get { return m; } set { m = value; } }
		public Mesh sharedMesh { get { return m; } set { m = value; } }
	}

	public sealed class Camera : Behaviour
	{
		public static Camera main { get { GameObject go = GameObject.FindWithTag("MainCamera"); return go != null ? go.GetComponent<Camera>() : null; } }
		public float depth { get; set; }
		public float fieldOfView { get; set; } = 60f;
		public float farClipPlane { get; set; } = 1000f;
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = transform.InverseTransformPoint(p);
			float h = l.z <= 0 ? 1 : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) * l.z;
			return new Vector3(0.5f + l.x / (2 * h), 0.5f + l.y / (2 * h), l.z);
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}
	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
	}
	// Numbered as the car data numbers them (TestBed reads them as numbers).
	public enum PhysicMaterialCombine { Average, Multiply, Minimum, Maximum }
	public class PhysicMaterial : Object { }

	public sealed class AnimationState
	{
		public float speed = 1f, time;
	}
	public sealed class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name]
		{
			get { if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState(); return s; }
		}
		public void Play() { }
		public void Stop() { }
	}
	public sealed class AnimationCurve
	{
		readonly float t0, v0, t1, v1;
		public AnimationCurve() : this(0, 0, 1, 1) { }
		AnimationCurve(float t0, float v0, float t1, float v1) { this.t0 = t0; this.v0 = v0; this.t1 = t1; this.v1 = v1; }
		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) { return new AnimationCurve(timeStart, valueStart, timeEnd, valueEnd); }
		public float Evaluate(float time) { return t1 == t0 ? v1 : v0 + (v1 - v0) * Mathf.Clamp01((time - t0) / (t1 - t0)); }
	}

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
	}
	public sealed class Collision
	{
		public Vector3 relativeVelocity { get; set; }
	}
	public sealed class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
	}

	public sealed class Animator : Behaviour
	{
		public void SetBool(string name, bool value) { }
		public void Play(string name) { }
		public void StopPlayback() { }
	}

	public sealed class ParticleSystem : Component
	{
		public Color startColor { get; set; } = Color.white;
		public void Play() { }
		public void Stop() { }
		public void Clear() { }
	}
	public class ParticleEmitter : Component
	{
		public bool emit { get; set; } = true;
	}

	public sealed class AudioClip : Object { }
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying turns true only when a clip is set, and it stays true until Stop or Pause
		/// because no clip ever ends here. In Unity it turns false when a non-looping clip
		/// finishes.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume) { }
	}
	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}

	public struct LayerMask
	{
		int mask;
		// A layer's number: one for each name, in the order they are asked for.
		static readonly List<string> layers = new List<string>();
		/// <summary>
		/// Any name gets a number, never -1: the next index on first asking, so the first name is 0
		/// and the second is 1. Unity answers -1 for a layer name it does not define.
		/// </summary>
		public static int NameToLayer(string layerName)
		{
			if (!layers.Contains(layerName)) layers.Add(layerName);
			return layers.IndexOf(layerName);
		}
		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int i) { return new LayerMask { mask = i }; }
	}

	public sealed class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static float dpi { get; set; } = 320f;
	}

	public sealed class GUITexture : Behaviour
	{
		public Texture texture { get; set; }
	}
}
