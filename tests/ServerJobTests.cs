/*
 * Drives the Options menu's server jobs against a Server: Check for Announcements shows the server
 * folder's announcement.txt in a message box, and Send Message uses the emailer form, whose first
 * box prompts and whose second takes the text, then uploads the message as a file named after the
 * sender. Clicks and typing go through Running's posts, which run in order on the program's
 * thread, and each message box is answered with Answer, whose recorded texts are compared and
 * counted.
 */
using System.IO;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Xunit;

namespace Dbasic.Tests {
	public class ServerJobTests {
		/// <summary>
		/// Places in the menus: Options is the second item of the main form's bar, with Send
		/// Message first and Check for Announcements third in it; on the emailer form's bar Cancel
		/// is first and Send second.
		/// </summary>
		private const int Options = 1, SendMessage = 0, CheckForAnnouncements = 2;
		private const int Cancel = 0, Send = 1;

		private static CEnhancedTextBox Box(Running p, int n) {
			return (CEnhancedTextBox)p.Program.htControls["__emailer_textbox" + n];
		}

		private static Form Emailer(Running p) {
			return (Form)p.Program.htControls["__emailer_form1"];
		}

		private static void OpenEmailer(Running p) {
			p.Click(p.Program.mainForm, Options, SendMessage);
			Running.WaitFor(() => p.OnUi(() => Emailer(p).Visible), "the message form");
		}

		private static void Type(Running p, string text) {
			// Posted, not set directly, so the text is in the box before a Click posted after it
			// runs.
			p.Post(() => Box(p, 2).Text = text);
		}

		[Fact]
		public void CheckForAnnouncementsShowsTheAnnouncement() {
			using (Server server = new Server())
			using (Running p = new Running()) {
				server.Write("announcement.txt", "New levels are coming soon.");
				p.Click(p.Program.mainForm, Options, CheckForAnnouncements);
				Assert.Equal("THIS IS A PUBLIC RENRADEX ANNOUNCEMENT.: New levels are coming soon.", p.Answer(DialogResult.OK));
			}
		}

		[Fact]
		public void NoAnnouncementOrNoServerSaysThereAreNone() {
			using (Server server = new Server())
			using (Running p = new Running()) {
				p.Click(p.Program.mainForm, Options, CheckForAnnouncements);
				Assert.Equal("Check for Announcements: There are no new important announcements at this time.", p.Answer(DialogResult.OK));
				server.Stop();
				p.Click(p.Program.mainForm, Options, CheckForAnnouncements);
				Assert.Equal("Check for Announcements: There are no new important announcements at this time.", p.Answer(DialogResult.OK));
				Assert.Equal(2, p.Boxes.Count);
			}
		}

		[Fact]
		public void SendMessageUploadsItUnderTheSendersName() {
			// Removes any m.txt left from before, so the comparison below reads the one this send
			// writes.
			File.Delete(Path.Combine(Running.Folder, "m.txt"));
			using (Server server = new Server())
			using (Running p = new Running()) {
				OpenEmailer(p);
				Assert.StartsWith("Type in a message", p.OnUi(() => Box(p, 1).Text));
				Type(p, "Please add more levels.");
				p.Click(Emailer(p), Send);
				Running.WaitFor(() => p.OnUi(() => Box(p, 1).Text).StartsWith("Please enter your first and last name"), "the name prompt");
				Type(p, "Jane Doe");
				p.Click(Emailer(p), Send);
				Assert.Equal("Emailer: Your message has been submitted. Thanks!", p.Answer(DialogResult.OK));
				Running.WaitFor(() => !p.OnUi(() => Emailer(p).Visible), "the message form to close");
				string sent = server.Read("Jane Doe.txt");
				// The uploaded file starts with a line saying when it was written, then the
				// message, and equals the text of the local m.txt.
				Assert.Matches("^Message written on .+ at .+\\.\r?\nPlease add more levels\\.", sent);
				Assert.Equal(File.ReadAllText(Path.Combine(Running.Folder, "m.txt")), sent);

				// The second send asks for no name, since the one given before is kept, and the
				// server file then holds both messages.
				OpenEmailer(p);
				Type(p, "And a harder last level.");
				p.Click(Emailer(p), Send);
				Assert.Equal("Emailer: Your message has been submitted. Thanks!", p.Answer(DialogResult.OK));
				Running.WaitFor(() => !p.OnUi(() => Emailer(p).Visible), "the message form to close again");
				sent = server.Read("Jane Doe.txt");
				Assert.Contains("Please add more levels.", sent);
				Assert.Contains("And a harder last level.", sent);
			}
		}

		[Fact]
		public void SendMessageRefusesShortTextsAndNamesWithoutASpaceAndRetriesWhenTheServerIsDown() {
			using (Server server = new Server())
			using (Running p = new Running()) {
				OpenEmailer(p);
				// A key typed into the prompt box lands in the message box and moves the focus
				// there.
				p.Post(() => ((b4p.del1)p.Program.htSubs["__emailer_textbox1_keypress"])("H"));
				Running.WaitFor(() => p.OnUi(() => Box(p, 2).Text) == "H", "the key to land in the message box");
				Assert.True(p.OnUi(() => Box(p, 2).Focused));
				p.Post(() => ((b4p.del1)p.Program.htSubs["__emailer_textbox2_keypress"])("\t"));
				Running.WaitFor(() => p.OnUi(() => Box(p, 1).Focused), "Tab to move to the first box");
				p.Post(() => ((b4p.del1)p.Program.htSubs["__emailer_textbox1_keypress"])("\t"));
				Running.WaitFor(() => p.OnUi(() => Box(p, 2).Focused), "Tab to move to the message box");
				// Tab only moves the focus between the two boxes; the text is still "H".
				Assert.Equal("H", p.OnUi(() => Box(p, 2).Text));
				p.Click(Emailer(p), Send);
				Assert.StartsWith("Invalid Input: The message has to be at least ten characters or more!", p.Answer(DialogResult.OK));

				Type(p, "Hello, is anybody there?");
				p.Click(Emailer(p), Send);
				Running.WaitFor(() => p.OnUi(() => Box(p, 1).Text).StartsWith("Please enter your first and last name"), "the name prompt");
				Type(p, "Jane");
				p.Click(Emailer(p), Send);
				Assert.StartsWith("Invalid Input: Please enter your first and last name separated by a space", p.Answer(DialogResult.OK));

				p.Post(() => Emailer(p).Close());
				// Invoke is queued behind the posted Close, so this reads the form after the close
				// ran: it stays visible.
				Assert.True(p.OnUi(() => Emailer(p).Visible));

				server.Stop();
				Type(p, "Jane Doe");
				p.Click(Emailer(p), Send);
				Assert.StartsWith("Emailer: We are sorry, but we are unable to send your message at this time.", p.Answer(DialogResult.OK));
				// The Hardware stub writes the retry program's scheduling to standard output,
				// which Sounds reads as lines too.
				Assert.Contains(p.Sounds, line => line.StartsWith("RunAppAtTime " + Path.Combine(Running.Folder, "TrySendingAgain.exe") + " at "));

				p.Click(Emailer(p), Cancel);
				Running.WaitFor(() => !p.OnUi(() => Emailer(p).Visible), "Cancel to close the message form");
				Assert.Equal(3, p.Boxes.Count);
			}
		}
	}
}
