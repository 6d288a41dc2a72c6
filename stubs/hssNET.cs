// Stand-in for the hssNET sound engine (a device, not rebuilt): it reads each WAV to learn its length, and a sound
// "plays" for that long on a channel; there being no sound device here, each sound played writes its file name to
// standard output instead.
using System;
using System.Collections.Generic;
using System.IO;

namespace hssNET {
	public class Sound : IDisposable {
		private static Dictionary<int, Sound> loaded = new Dictionary<int, Sound>();
		private static int lastHandle;
		private int handle;
		internal string file;
		internal TimeSpan length;

		// Reads the WAV's header; a missing file throws.
		public void load(string path) {
			using (BinaryReader reader = new BinaryReader(File.OpenRead(path))) {
				reader.ReadBytes(12); // RIFF, size, WAVE
				int byteRate = 0;
				while (true) {
					string chunk = new string(reader.ReadChars(4));
					int size = reader.ReadInt32();
					if (chunk == "fmt ") {
						reader.ReadBytes(8);
						byteRate = reader.ReadInt32();
						reader.ReadBytes(size - 12);
					} else if (chunk == "data") {
						length = TimeSpan.FromSeconds(byteRate == 0 ? 0 : (double)size / byteRate);
						break;
					} else {
						reader.ReadBytes(size);
					}
				}
			}
			file = Path.GetFileName(path);
			lock (loaded) {
				if (handle == 0) handle = ++lastHandle;
				loaded[handle] = this;
			}
		}

		public int Value() {
			return handle;
		}

		internal static Sound Find(int handle) {
			lock (loaded) return loaded[handle];
		}

		public void Dispose() {
			lock (loaded) loaded.Remove(handle);
		}
	}

	public class Playback {
		internal DateTime end;
		internal bool stopped;
	}

	public class Speaker {
		private List<Playback> channels = new List<Playback>();

		public void open(uint sampleRate, uint bits, bool stereo, uint device, uint channelCount) {}

		// Starts the sound and gives the number of the channel it plays on.
		public int playSound(int sound) {
			Sound s = Sound.Find(sound);
			Console.WriteLine(s.file);
			Playback p = new Playback();
			p.end = DateTime.Now + s.length;
			lock (channels) {
				channels.Add(p);
				return channels.Count - 1;
			}
		}

		public Playback channel(int number) {
			lock (channels) return channels[number];
		}
	}

	public class Channel1 : IDisposable {
		public Playback Value;

		public bool Playing {
			get { return Value != null && !Value.stopped && DateTime.Now < Value.end; }
		}

		public void StopChannel() {
			if (Value != null) Value.stopped = true;
		}

		public void Dispose() {
			StopChannel();
		}
	}
}
