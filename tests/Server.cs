// Starts stubs/server.py, the stand-in for the maker's server, on a folder of its own; bounded waits for its ports.
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using Xunit;

namespace Dbasic.Tests {
	/// <summary>
	/// Each instance owns a fresh temporary folder served by the script; Dispose stops the script
	/// and deletes that folder with its contents.
	/// </summary>
	public sealed class Server : IDisposable {
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "b4p-server-" + Guid.NewGuid().ToString("N"));
		private Process process;

		public Server() {
			Directory.CreateDirectory(Folder);
			Start();
		}

		public void Start() {
			// Climbs from the test assembly's folder to the nearest parent that holds
			// stubs/server.py.
			string dir = Running.Folder;
			while (!File.Exists(Path.Combine(dir, "stubs", "server.py"))) dir = Path.GetDirectoryName(dir);
			ProcessStartInfo start = new ProcessStartInfo("/usr/bin/python3", "\"" + Path.Combine(dir, "stubs", "server.py") + "\" \"" + Folder + "\"");
			start.UseShellExecute = false;
			process = Process.Start(start);
			// && binds before ||, so this waits until ports 80 and 21 both accept, or until the
			// script has exited, which the next line reports.
			Running.WaitFor(() => process.HasExited || Accepts(80) && Accepts(21), "the server stand-in");
			Assert.False(process.HasExited, "the server stand-in could not start: ports 80 and 21 taken?");
		}

		public void Stop() {
			if (!process.HasExited) process.Kill();
			process.WaitForExit();
			// Waits until both ports refuse connections, so a test that stopped the server finds
			// it down at once.
			Running.WaitFor(() => !Accepts(80) && !Accepts(21), "the server stand-in to stop");
		}

		public string Read(string file) {
			return File.ReadAllText(Path.Combine(Folder, file));
		}

		public void Write(string file, string text) {
			File.WriteAllText(Path.Combine(Folder, file), text);
		}

		/// <summary>
		/// A refused connection raises SocketException and gives false.
		/// </summary>
		private static bool Accepts(int port) {
			try {
				using (TcpClient client = new TcpClient()) {
					client.Connect("127.0.0.1", port);
					return true;
				}
			} catch (SocketException) {
				return false;
			}
		}

		public void Dispose() {
			Stop();
			Directory.Delete(Folder, true);
		}
	}
}
