// Stand-in for the Unity engine's camera, rendering, particles, animation and audio. There is no
// screen or sound device here: components keep their state, and a started sound prints
// "sound: <clip name>". Only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Component
	{
		public bool orthographic;
		public float orthographicSize = 5f;

		/// <summary>The first live camera.</summary>
		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(); } }
	}

	public class Shader
	{
		public string name;

		/// <summary>
		/// This stub always returns a new shader with the given name, while Unity's Shader.Find
		/// returns null for a name it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material(Shader shader) { this.shader = shader; }

		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }

		public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color c) ? c : Color.black; }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public float time;

		public void Play() { }
		public void Stop() { }
		public void Clear() { }
	}

	public enum WrapMode { PingPong }

	public class AnimationState
	{
		public WrapMode wrapMode;
		public float speed = 1f;
	}

	public class Animation : Component
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		/// <summary>
		/// In this stub an unknown name creates a new state and keeps it, while Unity's indexer
		/// returns null for a clip the component does not have.
		/// </summary>
		public AnimationState this[string name]
		{
			get {
				if (!states.ContainsKey(name)) {
					states[name] = new AnimationState();
				}
				return states[name];
			}
		}

		public void Play(string animation) { playing = animation; }

		public bool IsPlaying(string name) { return playing == name; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float minDistance = 1f;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("sound: " + clip.name);
		}

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip oneShot) { Console.WriteLine("sound: " + oneShot.name); }
	}
}
