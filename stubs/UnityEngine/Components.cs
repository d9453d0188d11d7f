// Stand-in for Unity's built-in components. Rendering, particles, animation, sound and the camera
// device are not rebuilt: each keeps the plain state that the scripts set and the host reads.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
		public Bounds bounds;

		/// <summary>
		/// Returns materials[0] itself; Unity's renderer.material first makes a copy of the shared
		/// material for this renderer.
		/// </summary>
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}

	public class LineRenderer : Renderer
	{
		public Color startColor, endColor;
		public float startWidth, endWidth;
		public Vector3[] positions = new Vector3[0];

		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }

		public override string ToString()
		{
			return "color " + color + " offset " + mainTextureOffset + " texture " + (mainTexture == null ? "none" : mainTexture.name) + string.Concat(floats.Select(f => " " + f.Key + " " + f.Value.ToString("0.###")));
		}
	}

	public class ParticleSystem : Component
	{
		public float startSpeed = 5f;
		public Color startColor = Color.white;
		public float emissionRate = 10f;
		public bool isPlaying;
		// Particles shown: a stopped system's particles live on until cleared.
		public bool alive;

		public void Play() { isPlaying = alive = true; }
		public void Stop() { isPlaying = false; }
		public void Clear() { alive = isPlaying; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;

		/// <summary>
		/// Does nothing here; Unity's ClearParticles removes the emitter's particles.
		/// </summary>
		public void ClearParticles() { }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1f;

		public override string ToString() { return name + " speed " + speed.ToString("0.###"); }
	}

	public class Animation : Behaviour
	{
		public List<AnimationState> states = new List<AnimationState>();
		public string playing;

		/// <summary>
		/// An unknown name adds a new state here, where Unity's indexer gives null.
		/// </summary>
		public AnimationState this[string name] {
			get {
				AnimationState state = states.Find(s => s.name == name);
				if (state == null)
					states.Add(state = new AnimationState { name = name });
				return state;
			}
		}

		public void Play() { playing = states[0].name; }
		/// <summary>
		/// Returns true even for a state it has just added; Unity returns false when the animation
		/// cannot be played.
		/// </summary>
		public bool Play(string animation) { playing = this[animation].name; return true; }
		public void Stop() { playing = null; }
	}

	public class Light : Behaviour
	{
	}

	/// <summary>
	/// Looks along +z without perspective: one world unit is one pixel, the screen's centre at the camera's position.
	/// </summary>
	public class Camera : Behaviour
	{
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = position - transform.position;
			return new Vector3(p.x + pixelWidth / 2f, p.y + pixelHeight / 2f, p.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position + new Vector3(position.x - pixelWidth / 2f, position.y - pixelHeight / 2f, 0f), new Vector3(0f, 0f, 1f));
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public AudioClip lastPlayed;

		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastPlayed = clip; isPlaying = true; }
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public struct WebCamDevice
	{
		public string name;
		public bool isFrontFacing;
	}

	public class WebCamTexture : Texture
	{
		/// <summary>
		/// The host lists the device's cameras here.
		/// </summary>
		public static WebCamDevice[] devices = new WebCamDevice[0];
		public bool isPlaying;

		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight) { name = deviceName; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
