// Stand-in for the Unity engine: sound, particles and pictures. Nothing is heard or drawn here;
// each holds the state that the host prints.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		// Every clip started, by Play or PlayOneShot, in order; the host reads it.
		public readonly List<AudioClip> lstPlayed = new List<AudioClip>();

		public void Play() { isPlaying = true; lstPlayed.Add(clip); }
		public void PlayOneShot(AudioClip clip) { lstPlayed.Add(clip); }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		// Plays on awake, as Unity's default does.
		public bool isPlaying { get; private set; } = true;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Clear() { }
	}

	public class SpriteRenderer : Component
	{
		public Color color;
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fFill = 1f;
		public Color color = new Color(1f, 1f, 1f, 1f);
		// Kept within 0..1, as Unity's is.
		public float fillAmount { get => fFill; set => fFill = value < 0f ? 0f : value > 1f ? 1f : value; }
	}

	public class RawImage : Behaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public Texture texture;
	}

	public class Text : Behaviour
	{
		public string text = string.Empty;
	}
}

namespace UnityEngine.SocialPlatforms
{
	// Placeholder so that the namespace exists; the scripts use nothing in it.
	internal class Placeholder { }
}
