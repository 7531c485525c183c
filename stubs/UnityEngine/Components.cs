// Stand-in for Unity's renderer, camera, texture, animation, audio, particle and 2D physics types:
// they keep the values the game sets and log sound; no drawing, no sound, no physics.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	// Blank texture: pixels are never read from a screen, so the image stays black.
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			this.width = width; this.height = height;
		}
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }

		// A valid PNG of the texture's size, all black.
		public byte[] EncodeToPNG()
		{
			int w = Math.Max(width, 1), h = Math.Max(height, 1);
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				var row = new byte[1 + w * 3];
				for (int y = 0; y < h; y++) z.Write(row, 0, row.Length);
			}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var ihdr = new byte[13];
			BE(ihdr, 0, w); BE(ihdr, 4, h); ihdr[8] = 8; ihdr[9] = 2;
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BE(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			var head = new byte[8];
			BE(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint c = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				c ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
			}
			var crc = new byte[4];
			BE(crc, 0, (int)~c);
			s.Write(crc, 0, 4);
		}
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		public static RenderTexture active { get; set; }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;
		public RenderTexture targetTexture { get; set; }
		// width / height of what the camera draws into
		public float aspect
		{
			get
			{
				if (targetTexture != null) return (float)targetTexture.width / targetTexture.height;
				return (float)Screen.width / Screen.height;
			}
		}
		public void Render() { }

		static Camera lastMain;
		// the first enabled camera tagged "MainCamera", as in Unity; the one found last serves while it still is one
		public static Camera main
		{
			get
			{
				if (lastMain != null && lastMain.enabled && lastMain.gameObject.activeInHierarchy && lastMain.gameObject.tag == "MainCamera") return lastMain;
				lastMain = null;
				foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					var cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled) return lastMain = cam;
				}
				return null;
			}
		}
	}

	// An animator without its controller: the state follows the last trigger set, so IsTag
	// matches it case-insensitively (trigger "Move" -> state tagged "move").
	public class Animator : Behaviour
	{
		string state = "";
		public void SetTrigger(string name) { state = name; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state ?? ""; }
		public bool IsTag(string tag) => string.Equals(state, tag, StringComparison.OrdinalIgnoreCase);
	}

	// A placeholder clip: no samples, so it lasts no time.
	public class AudioClip : Object { }

	// No sound: each play is logged. Clips last no time, so the source counts as playing only while it
	// loops a clip, until stopped.
	public class AudioSource : Behaviour
	{
		bool playingLoop;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool mute { get; set; }
		public bool loop { get; set; }
		public bool isPlaying => playingLoop;

		public void Play()
		{
			Log(clip, volume);
			playingLoop = loop && clip != null;
		}
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { Log(clip, volume * volumeScale); }
		public void Stop() { playingLoop = false; }

		void Log(AudioClip c, float vol)
		{
			StandIn.Log("[Audio] play " + (c != null ? c.name : "(no clip)") + (mute ? " (muted)" : "") + (vol != 1f ? " vol " + vol.ToString("0.##") : ""));
		}
	}

	public class ParticleSystem : Component
	{
		public struct MinMaxCurve
		{
			public float constant;
			public MinMaxCurve(float constant) { this.constant = constant; }
			public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
		}

		public struct EmissionModule
		{
			readonly ParticleSystem ps;
			internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
			[Obsolete("rate property is deprecated. Use rateOverTime or rateOverDistance instead.")]
			public MinMaxCurve rate { get => ps.emissionRate; set => ps.emissionRate = value; }
		}

		public struct VelocityOverLifetimeModule
		{
			readonly ParticleSystem ps;
			internal VelocityOverLifetimeModule(ParticleSystem ps) { this.ps = ps; }
			public MinMaxCurve x { get => ps.velocityX; set => ps.velocityX = value; }
		}

		MinMaxCurve emissionRate = new MinMaxCurve(10), velocityX;

		public EmissionModule emission => new EmissionModule(this);
		public VelocityOverLifetimeModule velocityOverLifetime => new VelocityOverLifetimeModule(this);
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Clear() { } // no particles are ever made
	}

	public class Collider2D : Behaviour { }

	// No physics: a cast hits nothing.
	public struct RaycastHit2D
	{
		public Collider2D collider { get; }
		public Transform transform => collider != null ? collider.transform : null;
		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}

	public static class Physics2D
	{
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end) => new RaycastHit2D();
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask) => new RaycastHit2D();
	}

	// Unity's built-in layers, then each new name gets the next user layer (8, 9, ...).
	public struct LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
		public static int NameToLayer(string layerName)
		{
			lock (names)
			{
				int i = names.IndexOf(layerName);
				if (i < 0 && !string.IsNullOrEmpty(layerName) && names.Count < 32) { names.Add(layerName); i = names.Count - 1; }
				return i;
			}
		}
	}

	// Editor drawing: nothing to draw.
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public static class Resources
	{
		public static AsyncOperation UnloadUnusedAssets()
		{
			var op = new AsyncOperation();
			op.Complete();
			return op;
		}
	}
}
