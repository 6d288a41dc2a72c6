// Runs the program through its own start, new b4p(args), on an STA thread of its own, and drives it as the text box
// and the menus do. Every wait is bounded; every message box is answered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Dbasic;
using Xunit;

namespace Dbasic.Tests {
	public sealed class Running : IDisposable {
		public b4p Program;
		private readonly StringWriter output = new StringWriter();
		private readonly TextWriter sync;
		private readonly TextWriter console = Console.Out;
		private readonly ManualResetEvent ready = new ManualResetEvent(false);
		private readonly Thread thread;
		public readonly List<string> Boxes = new List<string>();

		public Running() {
			sync = TextWriter.Synchronized(output);
			Console.SetOut(sync);
			thread = new Thread(() => {
				EventHandler idle = null;
				idle = delegate {
					if (Thread.CurrentThread != thread) return; // another program's message loop
					Application.Idle -= idle;
					Program = (b4p)Thread.GetData(Thread.GetNamedDataSlot("b4p"));
					ready.Set();
				};
				Application.Idle += idle;
				new b4p(new string[0]);
				ready.Set();
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			Assert.True(ready.WaitOne(30000), "the program did not reach its message loop");
		}

		public static string Folder {
			get { return Path.GetDirectoryName(typeof(b4p).Assembly.Location); }
		}

		public string[] Sounds {
			get { lock (sync) return output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries); }
		}

		public bool Ended {
			get { return !thread.IsAlive; }
		}

		// Runs an action on the program's thread without waiting for it, as a key or a click does.
		public void Post(Action action) {
			Program.mainForm.BeginInvoke(action);
		}

		public void Key(string key) {
			Post(() => {
				Program.sender = "__io_first";
				((b4p.del1)Program.htSubs["__io_mykey"])(key);
			});
		}

		// Clicks an item of a form's menu bar, as the mouse does; the path is the item's place in each menu.
		public void Click(Form form, params int[] path) {
			Post(() => {
				Menu.MenuItemCollection items = form.Menu.MenuItems;
				for (int i = 0; i < path.Length - 1; i++) items = items[path[i]].MenuItems;
				items[path[path.Length - 1]].PerformClick();
			});
		}

		public T OnUi<T>(Func<T> read) {
			return (T)Program.mainForm.Invoke(read);
		}

		public static void WaitFor(Func<bool> condition, string what, int ms = 20000) {
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (!condition()) {
				Assert.True(DateTime.Now < end, "timed out waiting for " + what);
				Thread.Sleep(20);
			}
		}

		public void WaitForSound(string file, int count = 1) {
			WaitFor(() => Array.FindAll(Sounds, s => s == file).Length >= count, file + " x" + count);
		}

		// Reads one of the program's own variables, such as var__main_errors.
		public string Var(string name) {
			return OnUi(() => (string)typeof(b4p).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Program));
		}

		public int Interval {
			get { return OnUi(() => ((System.Windows.Forms.Timer)Program.htControls["__main_wack"]).Interval); }
		}

		public string Displayed {
			get { return File.ReadAllText(Path.Combine(Folder, "displayed.txt")); }
		}

		// Waits for the next round's letter and gives its key.
		public string NextLetter() {
			int start = Sounds.Length;
			string letter = null;
			WaitFor(() => {
				string[] now = Sounds;
				for (int i = start; i < now.Length; i++) {
					int code;
					if (int.TryParse(Path.GetFileNameWithoutExtension(now[i]), out code)) letter = ((char)code).ToString();
				}
				return letter != null && Var("var__io_input") == "true";
			}, "a letter");
			return letter;
		}

		// Waits for a message box, records "title: text" and answers it (None leaves it open).
		public string Answer(DialogResult result) {
			string seen = null;
			WaitFor(() => {
				Program.mainForm.Invoke((Action)(() => {
					foreach (Form f in Application.OpenForms) {
						if (f.GetType().Name != "MessageBoxForm" || !f.Visible) continue;
						var field = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
						seen = f.Text + ": " + field.GetValue(f);
						if (result != DialogResult.None) f.DialogResult = result; // None: look, and leave it open
						return;
					}
				}));
				return seen != null;
			}, "a message box");
			Boxes.Add(seen);
			return seen;
		}

		public void Dispose() {
			try {
				for (int i = 0; i < 20 && thread.IsAlive; i++) {
					Program.mainForm.BeginInvoke((Action)(() => {
						foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>())) {
							if (f.GetType().Name == "MessageBoxForm") f.DialogResult = DialogResult.No;
						}
						Program.mainForm.Close();
					}));
					thread.Join(500);
				}
			} catch (InvalidOperationException) {
			}
			Console.SetOut(console);
		}
	}
}
