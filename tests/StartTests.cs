/*
 * Checks how the program starts and ends. In-process through Running, it checks the intro sounds,
 * title, menu bar and focus, a first round and the end on closing the main window. Run as a
 * separate mono process, it is ended by a real mouse click found with xdotool. Both runs need
 * close.wav as the last output line and displayed.txt gone afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Dbasic.Tests {
	public class StartTests {
		[Fact]
		public void IntroPlaysThenWaitsForTheDirectionsKey() {
			using (Running p = new Running()) {
				Assert.Equal(new[] { "out.wav", "laugh.wav", "in.wav", "out.wav", "laugh.wav", "in.wav", "out.wav", "laugh.wav", "in.wav",
					"out.wav", "laugh.wav", "bonk.wav", "in.wav", "welcome.wav" }, p.Sounds);
				Assert.Equal("Wack-a-Mole", p.OnUi(() => p.Program.mainForm.Text));
				Assert.Equal("Close|Options", p.OnUi(() => string.Join("|", p.Program.mainForm.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text))));
				Assert.True(p.OnUi(() => ((Control)p.Program.htControls["__io_first"]).Focused));
				Assert.Empty(p.Boxes);
				p.Key("x");
				p.WaitForSound("welcome.wav", 2);
				p.Key("n");
				// After welcome.wav twice, "n" starts a round: sound 16 is out.wav and sound 17 is
				// a letter's character code from 97 to 122, a to z.
				Running.WaitFor(() => p.Sounds.Length == 17, "a round");
				Assert.Equal("out.wav", p.Sounds[15]);
				Assert.Matches("^(9[7-9]|1[01][0-9]|12[0-2])\\.wav$", p.Sounds[16]);

				p.Post(() => p.Program.mainForm.Close()); // the window's own close box
				Running.WaitFor(() => p.Ended, "the program to end");
				Assert.Equal("close.wav", p.Sounds.Last());
				Assert.False(File.Exists(Path.Combine(Running.Folder, "displayed.txt")));
			}
		}

		[Fact]
		public void CloseOnTheMenuBarEndsTheProgram() {
			ProcessStartInfo start = new ProcessStartInfo("mono", Path.Combine(Running.Folder, "b4p.exe"));
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			List<string> lines = new List<string>();
			using (Process program = Process.Start(start)) {
				program.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
				program.BeginOutputReadLine();
				try {
					Running.WaitFor(() => { lock (lines) return lines.Contains("welcome.wav"); }, "the intro");
					// displayed.txt exists while the program runs and is deleted when it ends.
					Assert.True(File.Exists(Path.Combine(Running.Folder, "displayed.txt")));
					Running.WaitFor(() => {
						// The last window id xdotool finds by title, or "" if none yet; the click
						// at 20,10 in that window is to hit Close, the menu bar's first item, and
						// each try waits up to 500 ms for the exit.
						string window = Xdotool("search --name Wack-a-Mole").Split('\n').Last();
						if (window != "") Xdotool("mousemove --window " + window + " 20 10 click 1");
						return program.WaitForExit(500);
					}, "the program to end");
				} catch (Exception e) {
					// Adds the output collected so far to the failure message.
					throw new Exception(e.Message + " after " + string.Join(" ", lines), e);
				} finally {
					if (!program.HasExited) program.Kill();
				}
				program.WaitForExit();
				Assert.Equal(0, program.ExitCode);
				Assert.Equal("close.wav", lines[lines.Count - 1]);
				Assert.False(File.Exists(Path.Combine(Running.Folder, "displayed.txt")));
			}
		}

		private static string Xdotool(string args) {
			ProcessStartInfo start = new ProcessStartInfo("xdotool", args);
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			using (Process x = Process.Start(start)) {
				// Reads all output before waiting for the exit, so the child can't stall on a full
				// pipe.
				string text = x.StandardOutput.ReadToEnd().Trim();
				x.WaitForExit();
				return text;
			}
		}
	}
}
