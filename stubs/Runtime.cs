// Replacement for the runtime that src/b4p.cs was generated against: the controls that run a sub by name
// (form, text box, label, timer, menu item), the event dispatcher for library objects, the helpers in Other,
// the control table and the file streams. Written on Windows Forms from what b4p.cs calls.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;

namespace Dbasic {
	public interface IEnhancedControl {
		void AddRunTimeEvent(string eventName, string subName);
	}

	public interface IStream {
		void Close();
	}

	public class CStreamWriter : StreamWriter, IStream {
		public CStreamWriter(string path, bool append, System.Text.Encoding encoding) : base(path, append, encoding) {}
	}

	public class CStreamReader : StreamReader, IStream {
		public CStreamReader(string path, System.Text.Encoding encoding) : base(path, encoding) {}
	}

	public class CHtControls : Hashtable {}

	public class CCompareNumbers {}

	public class Other {
		private b4p program;
		public Other(b4p program) { this.program = program; }

		// ("first","io") gives "_io_first"; ("main.key_check","io") gives "_main_key_check".
		public string FixRuntimeControlName(string name, string module) {
			int dot = name.IndexOf('.');
			if (dot >= 0) {
				module = name.Substring(0, dot);
				name = name.Substring(dot + 1);
			}
			return "_" + module + "_" + name;
		}

		// Under Mono, SoundPlayer keeps a thread spinning without end when ALSA finds no sound card (no /dev/snd).
		private static readonly bool soundDevice = Environment.OSVersion.Platform != PlatformID.Unix || Directory.Exists("/dev/snd");

		// Plays a WAV file without waiting; its name also goes to standard output, so that one can follow what sounded.
		public void Sound(string path) {
			SoundPlayer player = new SoundPlayer(path);
			player.Load();
			Console.WriteLine(Path.GetFileName(path));
			if (soundDevice) player.Play();
		}

		public string SubString(string s, int start, int count) {
			return s.Substring(start, count);
		}
	}
}

namespace Dbasic.EnhancedControls {
	internal static class Subs {
		// Runs the sub registered under that name, if there is one; a sub that does not exist means the event does nothing.
		public static string Run(b4p program, string subName, params string[] args) {
			Delegate sub = program.htSubs[subName.ToLower(b4p.cul)] as Delegate;
			if (sub == null) return null;
			return (string)sub.DynamicInvoke(args);
		}
	}

	public class CEnhancedForm : Form {
		private b4p program;
		public string name;
		public bool cancelClose;
		public Graphics graphics;

		public CEnhancedForm(b4p program) {
			this.program = program;
			BackgroundImage = new Bitmap(Width, Height);
			graphics = Graphics.FromImage(BackgroundImage);
		}

		public void AddEvents() {
			FormClosing += delegate(object s, FormClosingEventArgs e) {
				if (program.quitFlag && this != program.mainForm) return;
				cancelClose = false;
				Subs.Run(program, name + "_close");
				if (cancelClose) {
					e.Cancel = true;
				} else if (this != program.mainForm) {
					// a form other than the main one is hidden, so that it can be shown again
					e.Cancel = true;
					Hide();
				}
			};
			FormClosed += delegate { if (this == program.mainForm) program.CloseProgram(); };
		}

		public void show() {
			program.shownForm = this;
			if (program.mainForm == null) {
				program.mainForm = this; // the message loop runs it
				return;
			}
			Show();
			Activate();
		}

		public void close() {
			Close();
		}
	}

	public class CEnhancedTextBox : TextBox, IEnhancedControl {
		private b4p program;
		private Hashtable runTimeEvents = new Hashtable();
		public string name;
		public bool handled;

		public CEnhancedTextBox(b4p program) { this.program = program; }

		public bool multiline {
			get { return Multiline; }
			set { Multiline = value; }
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			runTimeEvents[eventName.ToLower(b4p.cul)] = subName;
		}

		public void AddEvents() {
			KeyPress += delegate(object s, KeyPressEventArgs e) {
				string sub = (string)runTimeEvents["keypress"];
				if (sub == null) sub = name + "_keypress";
				handled = false;
				program.sender = name;
				Subs.Run(program, sub, e.KeyChar.ToString());
				e.Handled = handled;
			};
		}
	}

	public class CEnhancedLabel : Label {
		public string name;
		public bool MyEnabled { get; set; }
		public CEnhancedLabel(b4p program) {}
	}

	public class CEnhancedTimer : Timer {
		private b4p program;
		public string name;
		public CEnhancedTimer(b4p program) { this.program = program; }
		public void AddEvents() {
			Tick += delegate { Subs.Run(program, name + "_tick"); };
		}
	}

	public class CEnhancedMenu {
		private b4p program;
		private MenuItem item = new MenuItem();
		public string name;

		public CEnhancedMenu(b4p program) { this.program = program; }

		public string Text { get { return item.Text; } set { item.Text = value; } }
		public bool Enabled { get { return item.Enabled; } set { item.Enabled = value; } }
		public bool Checked { get { return item.Checked; } set { item.Checked = value; } }

		// Puts the item on the menu bar of the form of that name.
		public void AddToObject(string formName) {
			Form form = (Form)program.htControls[formName.ToLower(b4p.cul)];
			if (form.Menu == null) form.Menu = new System.Windows.Forms.MainMenu();
			form.Menu.MenuItems.Add(item);
		}

		public void AddEvents() {
			item.Click += delegate { Subs.Run(program, name + "_click"); };
		}
	}

	public class CEnhancedObject {
		private b4p program;
		private Hashtable runTimeEvents = new Hashtable();
		public Hashtable htShemotAzamim = new Hashtable(); // library object -> its name

		public CEnhancedObject(b4p program) { this.program = program; }

		// The handler given to library objects: runs the sub named after the sender and the event it raises.
		public void MetapelEruim(object sender, EventArgs e) {
			string name = (string)htShemotAzamim[sender];
			if (name == null) return;
			foreach (System.Reflection.EventInfo ev in sender.GetType().GetEvents()) {
				string sub = (string)runTimeEvents[name + "_" + ev.Name.ToLower(b4p.cul)];
				if (sub == null) sub = name + "_" + ev.Name;
				if (program.htSubs.ContainsKey(sub.ToLower(b4p.cul))) {
					Subs.Run(program, sub);
					return;
				}
			}
		}

		public void AddEventsForUnknownControls(object obj, string name) {
			foreach (System.Reflection.EventInfo ev in obj.GetType().GetEvents()) {
				if (ev.EventHandlerType == typeof(EventHandler)) ev.AddEventHandler(obj, new EventHandler(MetapelEruim));
			}
		}

		public void AddRunTimeEvent(object obj, string name, string eventName, string subName) {
			runTimeEvents[name + "_" + eventName.ToLower(b4p.cul)] = subName;
			htShemotAzamim[obj] = name;
			AddEventsForUnknownControls(obj, name);
		}

		public object GetControlStringOrRef(string module, string name) {
			return program.htControls[("__" + module + "_" + name).ToLower(b4p.cul)];
		}
	}
}
