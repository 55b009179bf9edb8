// A stand-in for the Unity engine, not the engine: sound sources, filters, reverb zones and loading clips.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public int samples { get; }
		public int frequency { get; }

		internal AudioClip(string name, int samples, int frequency)
		{
			this.name = name;
			this.samples = samples;
			this.frequency = frequency;
		}
	}

	public enum AudioRolloffMode
	{
		Logarithmic,
		Linear
	}

	public class AudioSource : Behaviour
	{
		// Kept as a fraction, so slow pitches still move on every frame.
		double position;

		public AudioClip clip { get; set; }
		public float pitch { get; set; } = 1;
		public float volume { get; set; } = 1;
		public bool spatialize { get; set; }
		public float spatialBlend { get; set; }
		public float dopplerLevel { get; set; }
		public AudioRolloffMode rolloffMode { get; set; }
		public float minDistance { get; set; }
		public float maxDistance { get; set; }
		public float reverbZoneMix { get; set; }
		public bool isPlaying { get; private set; }

		public int timeSamples
		{
			get { return (int)position; }
			set { position = value; }
		}

		public void Play()
		{
			isPlaying = clip != null;
		}

		public void Stop()
		{
			isPlaying = false;
			position = 0;
		}

		// One frame of play: backwards when the pitch is below 0, stopping past either end.
		internal void Advance(float deltaTime)
		{
			if (!isPlaying)
				return;
			position += pitch * clip.frequency * deltaTime;
			if (position < 0 || position >= clip.samples)
				Stop();
		}
	}

	public class AudioEchoFilter : Behaviour
	{
		public float delay { get; set; }
		public float decayRatio { get; set; }
		public float dryMix { get; set; }
		public float wetMix { get; set; }
	}

	public enum AudioReverbPreset
	{
		Auditorium
	}

	public class AudioReverbZone : Behaviour
	{
		public AudioReverbPreset reverbPreset { get; set; }
		public float minDistance { get; set; }
		public float maxDistance { get; set; }
		public int room { get; set; }
		public float decayHFRatio { get; set; }
		public float decayTime { get; set; }
		public int reverb { get; set; }
		public float reverbDelay { get; set; }
		public int reflections { get; set; }
		public float reflectionsDelay { get; set; }
		public float diffusion { get; set; }
		public float density { get; set; }
	}

	public static class Resources
	{
		// Reads Resources/<path>.wav beside the program; null where there is no such file.
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
			if (!File.Exists(file))
				return null;
			using (BinaryReader reader = new BinaryReader(File.OpenRead(file)))
			{
				reader.ReadBytes(12); // "RIFF", its size, "WAVE"
				int channels = 1;
				int frequency = 0;
				int bitsPerSample = 16;
				while (true)
				{
					string chunk = Encoding.ASCII.GetString(reader.ReadBytes(4));
					int size = reader.ReadInt32();
					if (chunk == "data")
						return new AudioClip(Path.GetFileName(path), size / (channels * bitsPerSample / 8), frequency);
					long next = reader.BaseStream.Position + size + (size & 1);
					if (chunk == "fmt ")
					{
						reader.ReadInt16(); // format
						channels = reader.ReadInt16();
						frequency = reader.ReadInt32();
						reader.ReadBytes(6); // byte rate, block align
						bitsPerSample = reader.ReadInt16();
					}
					reader.BaseStream.Position = next;
				}
			}
		}
	}
}
