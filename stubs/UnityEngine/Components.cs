// Stand-in for the Unity engine's built-in components at their plainest: they hold what the
// scripts set and record what they are asked to play. Nothing is drawn, heard or simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public readonly float[] samples;
		public readonly int frequency;

		public AudioClip(string name) { this.name = name; }
		public AudioClip(string name, float[] samples, int frequency) : this(name) { this.samples = samples; this.frequency = frequency; }
	}

	public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

	public sealed class AudioSource : Behaviour
	{
		public float volume = 1f;
		public AudioClip clip;
		public readonly List<AudioClip> played = new List<AudioClip>();
		double startTime;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; startTime = Engine.now; played.Add(clip); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { played.Add(oneShot); }

		/// <summary>
		/// Magnitudes of the frequencies in the playing clip's samples at its play position, from a
		/// window of twice numSamples samples; zeros when nothing plays.
		/// </summary>
		public float[] GetSpectrumData(int numSamples, int channel, FFTWindow window)
		{
			// Unlike Unity, this stub does not check that numSamples is a power of two from 64 to
			// 8192 and ignores channel. It also applies only the BlackmanHarris window and treats
			// every other window as rectangular.
			float[] result = new float[numSamples];
			if (!isPlaying || clip == null || clip.samples == null || clip.samples.Length == 0) return result;
			int n = numSamples * 2, start = (int)((Engine.now - startTime) * clip.frequency);
			double[] re = new double[n], im = new double[n];
			for (int i = 0; i < n; i++)
			{
				double weight = window == FFTWindow.BlackmanHarris
					? 0.35875 - 0.48829 * Math.Cos(2 * Math.PI * i / (n - 1)) + 0.14128 * Math.Cos(4 * Math.PI * i / (n - 1)) - 0.01168 * Math.Cos(6 * Math.PI * i / (n - 1))
					: 1;
				re[i] = clip.samples[(start + i) % clip.samples.Length] * weight * volume;
			}
			Fft(re, im);
			for (int k = 0; k < numSamples; k++) result[k] = (float)(Math.Sqrt(re[k] * re[k] + im[k] * im[k]) / numSamples);
			return result;
		}

		static void Fft(double[] re, double[] im)
		{
			int n = re.Length;
			for (int i = 1, j = 0; i < n; i++)
			{
				int bit = n >> 1;
				for (; (j & bit) != 0; bit >>= 1) j ^= bit;
				j ^= bit;
				if (i < j) { (re[i], re[j]) = (re[j], re[i]); (im[i], im[j]) = (im[j], im[i]); }
			}
			for (int len = 2; len <= n; len <<= 1)
			{
				double angle = -2 * Math.PI / len;
				for (int i = 0; i < n; i += len)
					for (int k = 0; k < len / 2; k++)
					{
						double c = Math.Cos(angle * k), s = Math.Sin(angle * k);
						int a = i + k, b = a + len / 2;
						double tr = re[b] * c - im[b] * s, ti = re[b] * s + im[b] * c;
						re[b] = re[a] - tr; im[b] = im[a] - ti;
						re[a] += tr; im[a] += ti;
					}
			}
		}
	}

	public sealed class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public sealed class Animator : Behaviour
	{
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
	}

	public sealed class Animation : Behaviour
	{
		public readonly List<string> played = new List<string>();
		public bool Play() { return Play("default"); }
		/// <summary>
		/// Always returns true here, while Unity returns false when there is no animation of that
		/// name to play.
		/// </summary>
		public bool Play(string animation) { played.Add(animation); return true; }
	}

	public sealed class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public sealed class Material
	{
		public readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor(string name, Color color) { colors[name] = color; }
		public Color GetColor(string name) { return colors.TryGetValue(name, out Color c) ? c : Color.black; }
	}

	public class Renderer : Component
	{
		public Material material { get; set; } = new Material();
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public sealed class Sprite : Object
	{
		public Bounds bounds;
	}

	public sealed class Mesh : Object
	{
		Vector3[] points = new Vector3[0];
		public Vector3[] vertices { get { return (Vector3[])points.Clone(); } set { points = (Vector3[])value.Clone(); } }
		/// <summary>
		/// Empty here, unlike Unity, which recomputes the normals and bounds from the vertices.
		/// </summary>
		public void RecalculateNormals() { }
		public void RecalculateBounds() { }
	}

	public sealed class MeshFilter : Component
	{
		public Mesh sharedMesh;
		MeshFilter meshOwner;

		/// <summary>
		/// This filter's own copy of the mesh, made on first use, so a change does not reach the original.
		/// </summary>
		public Mesh mesh
		{
			get
			{
				if (meshOwner != this && sharedMesh != null)
				{
					sharedMesh = new Mesh { name = sharedMesh.name, vertices = sharedMesh.vertices };
					meshOwner = this;
				}
				return sharedMesh;
			}
		}
	}

	public sealed class Rigidbody : Component
	{
		/// <summary>
		/// Starts true here, while a Unity Rigidbody starts non-kinematic.
		/// </summary>
		public bool isKinematic = true;
		/// <summary>
		/// There is no physics here: waking only records that it was asked.
		/// </summary>
		public int wakeUps;
		public void WakeUp() { wakeUps++; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public sealed class SphereCollider : Collider { }

	public sealed class BoxCollider : Collider { }

	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5f;
	}
}
