/*
 * Tests for the program's update check, each run against a Server and a Running program. A version
 * file and a zip are put on the server, and the check is started from the main form. Each message
 * box is then answered in turn. The tests cover no update, a full install ending in a scheduled
 * restart, declining, a download failure with retry or cancel, and a corrupt zip. The last test
 * also covers its error report, sent to the server or kept on the machine.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Xunit;

namespace Dbasic.Tests {
	public class UpdateTests {
		/// <summary>
		/// Index values that Check passes to Click for the main form to start the update check.
		/// </summary>
		private const int Options = 1, CheckForUpdates = 1;
		private const string NewVersion = "Updater: Wack-a-Mole version 2.0 is now available! Would you like to read the changes and enhancements?";
		private const string Download = "Downloader: Want to download and install this update?";
		private const string Installed = "Update!: The update was installed successfully. To finish the update, the program must be restarted.";

		// A folder to install into; the version file names the zip in it with backslashes, as the program's own paths are.
		private sealed class Target : IDisposable {
			/// <summary>
			/// A GUID in "N" form gives each Target its own folder, so tests never share install
			/// output.
			/// </summary>
			public readonly string Folder = Path.Combine(Path.GetTempPath(), "b4p-update-" + Guid.NewGuid().ToString("N"));
			public Target() { Directory.CreateDirectory(Folder); }
			public string Zip { get { return Path.Combine(Folder, "wack.zip"); } }
			/// <summary>
			/// Deletes recursively, so anything unzipped into the folder goes too.
			/// </summary>
			public void Dispose() { Directory.Delete(Folder, true); }
		}

		/// <summary>
		/// Puts the version file and zip on the server. Its lines are the version, the zip name,
		/// the install path and the changes text shown in the Addendum.
		/// </summary>
		private static void Offer(Server server, Target target, bool corrupt = false) {
			server.Write("wackamole.txt", "2.0\nwack.zip\n" + target.Zip.Replace('/', '\\') + "\nBetter sounds and a new level.");
			using (FileStream file = File.Create(Path.Combine(server.Folder, "wack.zip"))) {
				if (corrupt) {
					// A 19-byte file that starts like a zip but can't be opened as one; returning
					// inside the using still closes the file.
					file.Write(Encoding.ASCII.GetBytes("PK not a zip at all"), 0, 19);
					return;
				}
				// The entry writer is disposed before the archive, so the entry is complete when
				// the archive writes its directory on disposal.
				using (ZipArchive zip = new ZipArchive(file, ZipArchiveMode.Create))
				using (StreamWriter entry = new StreamWriter(zip.CreateEntry("readme.txt").Open())) {
					entry.Write("version 2.0");
				}
			}
		}

		private static void Check(Running p) {
			p.Click(p.Program.mainForm, Options, CheckForUpdates);
		}

		private static Form Addendum(Running p) {
			return (Form)p.Program.htControls["__updater_features"];
		}

		[Fact]
		public void TheSameVersionHasNoUpdate() {
			using (Server server = new Server())
			using (Running p = new Running()) {
				// Offers 1.0, the installed version (the error log line shows 1.0), so no update
				// is found.
				server.Write("wackamole.txt", "1.0\nwack.zip\n\\tmp\\wack.zip\nNothing new.");
				Check(p);
				Assert.Equal("Update Request: There are no updates available for this program.", p.Answer(DialogResult.OK));
			}
		}

		[Fact]
		public void ANewerVersionIsReadDownloadedUnzippedAndTheProgramRestarts() {
			using (Server server = new Server())
			using (Target target = new Target())
			using (Running p = new Running()) {
				Offer(server, target);
				Check(p);
				Assert.Equal(NewVersion, p.Answer(DialogResult.Yes));
				Running.WaitFor(() => p.OnUi(() => Addendum(p).Visible), "the Addendum");
				CEnhancedTextBox changes = (CEnhancedTextBox)p.Program.htControls["__updater_updates"];
				Assert.Equal("Better sounds and a new level.", p.OnUi(() => changes.Text));
				// Typing into the changes box returns "" and marks it handled, so the text can't
				// be edited.
				Assert.Equal("", p.OnUi(() => ((b4p.del1)p.Program.htSubs["__updater_updates_keypress"])("x")));
				Assert.True(changes.handled);

				// Clicking the Addendum with index 0 leads on to the download question.
				p.Click(Addendum(p), 0);
				Assert.Equal(Download, p.Answer(DialogResult.Yes));
				Assert.Equal(Installed, p.Answer(DialogResult.OK));
				Running.WaitFor(() => p.Ended, "the program to close");
				Assert.Equal("version 2.0", File.ReadAllText(Path.Combine(target.Folder, "readme.txt")));
				// The restart is seen as a RunAppAtTime line for b4p.exe in the program's recorded
				// output.
				Assert.Contains(p.Sounds, line => line.StartsWith("RunAppAtTime " + Path.Combine(Running.Folder, "b4p.exe") + " at "));
			}
		}

		[Fact]
		public void NoToTheChangesOrToTheDownloadGoesBackToTheGame() {
			using (Server server = new Server())
			using (Target target = new Target())
			using (Running p = new Running()) {
				Offer(server, target);
				Check(p);
				Assert.Equal(NewVersion, p.Answer(DialogResult.Yes));
				Running.WaitFor(() => p.OnUi(() => Addendum(p).Visible), "the Addendum");
				// The close is posted, because closing it raises the download question, which
				// Answer handles next.
				p.Post(() => Addendum(p).Close());
				Assert.Equal(Download, p.Answer(DialogResult.No));
				Running.WaitFor(() => !p.OnUi(() => Addendum(p).Visible), "the Addendum to close");

				Check(p);
				Assert.Equal(NewVersion, p.Answer(DialogResult.No));
				Assert.Equal(Download, p.Answer(DialogResult.No));
				p.Key("n");
				p.NextLetter();
				Assert.False(File.Exists(target.Zip));
				// Two rounds of NewVersion and Download make 4 boxes, and nothing else was shown.
				Assert.Equal(4, p.Boxes.Count);
			}
		}

		[Fact]
		public void ADownloadWithTheServerDownCanBeRetriedOrCancelled() {
			using (Server server = new Server())
			using (Target target = new Target())
			using (Running p = new Running()) {
				Offer(server, target);
				Check(p);
				Assert.Equal(NewVersion, p.Answer(DialogResult.No));
				server.Stop();
				Assert.Equal(Download, p.Answer(DialogResult.Yes));
				Assert.Equal("Cannot download files: Please make sure you are connected to the Internet, and then try again.", p.Answer(DialogResult.Cancel));
				Assert.StartsWith("Error: The uppdate wasn't installed.", p.Answer(DialogResult.OK));

				server.Start();
				Check(p);
				Assert.Equal(NewVersion, p.Answer(DialogResult.No));
				server.Stop();
				Assert.Equal(Download, p.Answer(DialogResult.Yes));
				// Reads the failure without answering, so the server can come back before Retry
				// downloads again.
				Assert.StartsWith("Cannot download files:", p.Answer(DialogResult.None));
				server.Start();
				p.Answer(DialogResult.Retry);
				Assert.Equal(Installed, p.Answer(DialogResult.OK));
				Running.WaitFor(() => p.Ended, "the program to close");
				Assert.True(File.Exists(Path.Combine(target.Folder, "readme.txt")));
			}
		}

		[Fact]
		public void ACorruptZipIsDeletedAndReported() {
			// Removes a stored report from earlier runs so the check on error.dat sees only this
			// test's.
			File.Delete(Path.Combine(Running.Folder, "error.dat"));
			using (Server server = new Server())
			using (Target target = new Target())
			using (Running p = new Running()) {
				Offer(server, target, corrupt: true);
				Check(p);
				Assert.Equal(NewVersion, p.Answer(DialogResult.No));
				Assert.Equal(Download, p.Answer(DialogResult.Yes));
				Assert.StartsWith("Update Unsuccessful: The file that was downloaded is corrupted", p.Answer(DialogResult.OK));
				Assert.False(File.Exists(target.Zip));
				// Tab-separated program name, installed version and message.
				Assert.Equal("Wack-a-Mole\t1.0\twack.zip is reported as corrupted.\n", server.Read("errorlog.txt"));

				// the error log can't be written: the report stays on the machine, to be sent again
				File.Delete(Path.Combine(server.Folder, "errorlog.txt"));
				// A folder in the log's place makes the log write fail.
				Directory.CreateDirectory(Path.Combine(server.Folder, "errorlog.txt"));
				Check(p);
				Assert.Equal(NewVersion, p.Answer(DialogResult.No));
				Assert.Equal(Download, p.Answer(DialogResult.Yes));
				Assert.StartsWith("Update Unsuccessful:", p.Answer(DialogResult.OK));
				Assert.Equal(new[] { "Wack-a-Mole", "1.0", "wack.zip is reported as corrupted." }, File.ReadAllLines(Path.Combine(Running.Folder, "error.dat")));
				Assert.Contains(p.Sounds, line => line.StartsWith("RunAppAtTime " + Path.Combine(Running.Folder, "TrySendingErrorAgain.exe") + " at "));
				// NewVersion, Download and the failure box, twice, make 6.
				Assert.Equal(6, p.Boxes.Count);
			}
		}
	}
}
