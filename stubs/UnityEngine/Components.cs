// Stand-in for the Unity engine, not the engine: colliders, lights, renderers, materials and
// audio as plain state. Nothing is drawn or heard; a host or test reads the state back.
using System.Collections.Generic;

namespace UnityEngine {

	public class Collider : Component {
		public bool enabled = true;
	}

	public class Light : Behaviour {
		public Color color;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	// Keeps offset and scale per texture name.
	public class Material : Object {
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
		public void SetTextureScale(string name, Vector2 scale) { scales[name] = scale; }
		public Vector2 GetTextureOffset(string name) { return offsets[name]; }
		public Vector2 GetTextureScale(string name) { return scales[name]; }
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		// An object named after the clip at that point, with an AudioSource playing it, so the
		// sound outlives its caller.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			GameObject g = new GameObject(clip.name);
			g.transform.position = position;
			AudioSource source = g.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
		}
	}
}
