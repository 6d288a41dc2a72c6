/*
 * Runs a keyboard reaction game driven by sound cues, along with a feedback sender, an update
 * checker and a small text input/output layer. All of it lives as private subs of one class whose
 * state is kept in string fields holding "true", "false" or numbers formatted with the en-US
 * culture. The constructor registers every sub by name in htSubs, builds the controls, resets the
 * variables and starts the game, then enters the message loop. Controls, sounds and channels live
 * in htControls under keys such as "__main_wack", and helper objects are also mapped back to their
 * keys in CEnhancedObject.htShemotAzamim. A sub asks for input by naming the next key handler
 * through __io_inputcharacter; __io_mykey later looks that name up in htSubs and calls it with the
 * key, while network subs retry by recording a resume number in an err_ field and calling
 * themselves again.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Globalization;
using System.Data;
using System.Threading;
using System.IO;
using System.Drawing.Imaging;
using hssNET;
using System.Reflection;
using System.Drawing.Drawing2D;

namespace Dbasic {
	/// <summary>
	/// Holds every module's state as fields and every handler as a private method returning string.
	/// Most handlers wrap their body in try/catch, report a failure through ShowError under their
	/// own sub name, and return "" so their callers carry on.
	/// </summary>
	public class b4p {
		public const double fixX = 1;
		public const double fixY = 1;
		public Dbasic.EnhancedControls.CEnhancedForm mainForm;
		public Dbasic.EnhancedControls.CEnhancedForm shownForm;
		public Dbasic.EnhancedControls.CEnhancedObject CEnhancedObject;
		public System.Collections.CaseInsensitiveComparer caseNotCompare;
		public System.Collections.Comparer caseCompare;
		public CCompareNumbers numbersCompare;
		/// <summary>
		/// Set once the user chooses to stop after an error, or when CloseProgram runs. While it is
		/// set, ShowError returns true at once without showing any dialog.
		/// </summary>
		public bool quitFlag;
		private Other Other;
		/// <summary>
		/// An en-US culture created without user overrides. It is used for every number-to-string
		/// conversion, double.Parse and ToLower in this class, so numeric strings such as "1.5"
		/// always use a dot whatever the device's locale.
		/// </summary>
		public static CultureInfo cul = new CultureInfo("en-US",false);
		public Color transColor = Color.Violet;
		public SolidBrush foreBrush = new SolidBrush(Color.Violet);
		/// <summary>
		/// Maps lower-case sub keys such as "__main_key_check" to delegates. It is filled once by
		/// initialize and read by the io layer, which builds the key from a stored sub name at run
		/// time and casts the entry to del0 or del1, so the stored name and its argument count must
		/// match the registration.
		/// </summary>
		public Hashtable htSubs = new Hashtable();
		/// <summary>
		/// Delegate shapes for subs taking zero to three string arguments. Each returns a string,
		/// usually "" or "true"/"false".
		/// </summary>
		public delegate string del0();
		public delegate string del1(string a);
		public delegate string del2(string a,string b);
		public delegate string del3(string a,string b,string c);
		/// <summary>
		/// Registry of controls and helper objects, keyed by lower-case names of the form
		/// "__module_name". Most methods reach sound, channel and timer objects only through this
		/// table and cast them, so a missing key surfaces as a NullReferenceException inside the
		/// caller's try block.
		/// </summary>
		public CHtControls htControls=new CHtControls();
		/// <summary>
		/// Carries a method's locals across the self-call its catch block makes after a network
		/// failure. The re-entered call reads them back by position before jumping to its RETRY
		/// label.
		/// </summary>
		private object[] localVars;
		public string dateFormat;
		public string timeFormat;
		public string b4pdir;
		/// <summary>
		/// Holds the string "true" or "false". It is "true" unless the executing assembly's code
		/// base began with a file: prefix on a platform other than Windows CE, and many io methods
		/// branch on it.
		/// </summary>
		public static string cPPC;
		public static double scaleX = 1;
		public static double scaleY = 1;
		public static bool autoScale = false;
		public Thread tdRunning;
		/// <summary>
		/// The exception that triggered the most recent retry jump; it is stored, not rethrown.
		/// </summary>
		public System.Exception lastError;
		private string[] var__main_args;
		public System.Text.ASCIIEncoding ae=new System.Text.ASCIIEncoding();
		/// <summary>
		/// Key into htControls of the text box whose keypress __io_mykey is handling. __io_mykey
		/// sets handled and reads Text through it, so it must name a CEnhancedTextBox whenever a
		/// key event arrives.
		/// </summary>
		public string sender="";
		/// <summary>
		/// Open readers and writers, keyed by handle name; each method adds its stream, uses it,
		/// then closes and removes it in the same call. Hashtable.Add throws if a handle such as
		/// "_io_c" is still present, so if an exception skips the removal, the next Add under that
		/// key throws.
		/// </summary>
		public Hashtable htStreams=new Hashtable();
		private System.Random rnd=new System.Random();
		private Dbasic.EnhancedControls.CEnhancedForm __emailer_form1;
		private Dbasic.EnhancedControls.CEnhancedTextBox __emailer_textbox2;
		private Dbasic.EnhancedControls.CEnhancedTextBox __emailer_textbox1;
		private Dbasic.EnhancedControls.CEnhancedMenu __emailer_cancelmessage;
		private Dbasic.EnhancedControls.CEnhancedMenu __emailer_sendthemessage;
		private Dbasic.EnhancedControls.CEnhancedForm __updater_features;
		private Dbasic.EnhancedControls.CEnhancedTextBox __updater_updates;
		private Dbasic.EnhancedControls.CEnhancedMenu __updater_closefeatures;
		private ControlEvents.ControlEvents __emailer_emailere;
		private HTTP.WebResponse __emailer_response;
		private HTTP.WebRequest __emailer_request;
		private Bitwise.Bitwise __emailer_bw;
		private hssNET.Sound __main_in;
		private hssNET.Sound __main_out;
		private hssNET.Sound __main_laugh;
		private hssNET.Sound __main_bonk;
		/// <summary>
		/// Four emailer values: the sender's name once entered, the message text waiting to be
		/// sent, a "true"/"false" flag set while the name prompt is showing, and a flag that makes
		/// the form's close handler cancel the close while it is "true".
		/// </summary>
		private string var__emailer_textname="";
		private string var__emailer_usertext="";
		private string var__emailer_s="";
		private string var__emailer_cm="";
		/// <summary>
		/// Game state kept as strings: key presses counted, the character code of the current
		/// target, whether a game has been won, the last answer to the directions question, misses
		/// so far, and hits so far. The hit count drives the speed levels.
		/// </summary>
		private string var__main_presses="";
		private string var__main_rn="";
		private string var__main_win="";
		private string var__main_actions="";
		private string var__main_errors="";
		private string var__main_instruct="";
		private string var__main_speed="";
		private System.Hardware __updater_hw;
		private FTP.FTP __updater_files;
		private ControlEvents.ControlEvents __updater_featurese;
		private dzZipLib.dzZipLib __updater_dzip;
		/// <summary>
		/// Identity of the running program for update checks and error reports: the version file
		/// name, the current version, the program name, the executable path, and a flag that skips
		/// the announcement fetch when it is "true".
		/// </summary>
		private string var__updater_upd="";
		private string var__updater_pversion="";
		private string var__updater_myappname="";
		private string var__updater_myappexe="";
		private string var__updater_onlycheck="";
		private MainMenu.MenuItem __io_checkforupdates;
		private MainMenu.MainMenu __io_mm;
		private MainMenu.MenuItem __io_options;
		private MainMenu.MenuItem __io_sendmessage;
		private MainMenu.MenuItem __io_closeprogram;
		private MainMenu.MenuItem __io_checkforannouncements;
		private ControlEvents.ControlEvents __io_thisform;
		/// <summary>
		/// State for the io layer. input is "true" while a key handler is pending, and cls names
		/// that handler; cls1 names the sub the go timer runs. dr, ls and lastsub support
		/// __io_donereading, speech and spch let the first key after a prompt be swallowed, and the
		/// four character-class flags filter keys in __io_mykey.
		/// </summary>
		private string var__io_seing="";
		private string var__io_ip="";
		private string var__io_ws="";
		private string var__io_ov="";
		private string var__io_os="";
		private string var__io_dr="";
		private string var__io_lastsub="";
		private string var__io_ls="";
		private string var__io_input="";
		private string var__io_cls="";
		private string var__io_cls1="";
		/// <summary>
		/// Key-entry mode for __io_mykey: "2" waits for one key, "0" means a line is about to
		/// start, and "1" means a line is being typed until Enter.
		/// </summary>
		private string var__io_k="";
		private string var__io_numbers="";
		private string var__io_punctuation="";
		private string var__io_controlchars="";
		private string var__io_letters="";
		private string var__io_speech="";
		private string var__io_spch="";
		private string var__io_lastext="";
		/// <summary>
		/// Elements of the downloaded version file after splitting on CR and LF. Index 0 is
		/// compared with the current version, 1 and 2 are the remote and local file names for the
		/// download, and 3 is the feature text.
		/// </summary>
		private string[] var__updater_versioninfo;
		/// <summary>
		/// Resume markers for the retrying methods. 0 means a normal call; a positive value written
		/// by the catch block tells the re-entered call which RETRY label to jump to, and the
		/// method resets it to 0 before jumping.
		/// </summary>
		private int err_emailer_sendthemessage_click=0;
		private int err_emailer_softwaremessage=0;
		private int err_updater_check=0;
		private int err_updater_getdown=0;
		private int err_updater_anyannouncements=0;

		//***** main
		static void Main(string[] args) {
			// Everything happens in the constructor, including the message loop, so Main returns
			// only after the program ends.
			new b4p(args);
		}
		/// <summary>
		/// Controls that implement IEnhancedControl register their own run-time events; any other
		/// object in htControls is registered through CEnhancedObject together with its name.
		/// </summary>
		private void AddRuntimeEvent(string name,string eventName,string subName) {
			if (htControls[name] is IEnhancedControl) {
				((IEnhancedControl) htControls[name]).AddRunTimeEvent(eventName,subName);
			} else {
				CEnhancedObject.AddRunTimeEvent(htControls[name],name,eventName,subName);
			}
		}
		/// <summary>
		/// Treats "" and "0" as equal in either order. For example, ("", "0") and ("0", "") give
		/// true, while ("", "1") gives false and every other pair uses plain string equality.
		/// </summary>
		public bool CompareEqual(string lSide,string rSide) {
			if(lSide=="" && rSide=="0" || lSide=="0" && rSide=="") return true;
			return lSide==rSide;
		}
		/// <summary>
		/// One-sided form: only an empty left side matches "0" on the right, so LCompareEqual("",
		/// "0") is true but LCompareEqual("0", "") is false. Most tests here pass a literal on the
		/// right, so this acts as plain equality except in that one case.
		/// </summary>
		public bool LCompareEqual(string lSide,string rSide) {
			if(lSide=="" && rSide=="0") return true;
			return lSide==rSide;
		}
		/// <summary>
		/// Mirror of LCompareEqual: a left "0" matches an empty right side, so RCompareEqual("0",
		/// "") is true and RCompareEqual("", "0") is false.
		/// </summary>
		public bool RCompareEqual(string lSide,string rSide) {
			if(lSide=="0" && rSide=="") return true;
			return lSide==rSide;
		}
		/// <summary>
		/// Reports an exception from a sub and asks whether to continue. It returns true when the
		/// program is quitting, either already or because the user chose No, and false after Yes;
		/// every caller here ignores the result and returns "" itself.
		/// </summary>
		public bool ShowError(System.Exception ex,string subName) {
			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.Default;
			if(quitFlag) {
				return true;
			}
			// Only timers that were running are paused and remembered, so after the dialog exactly
			// those are restarted and disabled ones stay off. Pausing them keeps timer ticks from
			// running their handlers while the modal dialog is open.
			ArrayList alTimers=new ArrayList();
			object m;
			foreach(DictionaryEntry de in htControls) {
				m=de.Value;
				if(m is System.Windows.Forms.Timer) {
					if(((System.Windows.Forms.Timer)m).Enabled) {
						((System.Windows.Forms.Timer)m).Enabled=false;
						alTimers.Add(m);
					}
				}
			}
			// Choosing No sets quitFlag and closes the main form when there is one; the paused
			// timers are left disabled on this path.
			if(MessageBox.Show("An error occurred on sub "+subName+".\r\n\r\n"+ex.Message+"\r\nContinue?","Basic4ppc",MessageBoxButtons.YesNo,MessageBoxIcon.Hand,MessageBoxDefaultButton.Button1) == DialogResult.No) {
				quitFlag=true;
				if(mainForm!=null) {
					mainForm.Close();
				}
				return true;
			}
			// Yes path: restart only the timers paused above.
			foreach(System.Windows.Forms.Timer t in alTimers) {
				t.Enabled=true;
			}
			return false;
		}
		/// <summary>
		/// Shuts down the program state: closes every open stream, closes secondary forms, stops
		/// timers, disposes each disposable entry and empties htControls. shownForm is cleared and
		/// quitFlag set first, so ShowError stays silent during teardown.
		/// </summary>
		public void CloseProgram() {
			quitFlag=true;
			shownForm=null;
			// Drops the reverse object-to-name map before the objects it names are disposed.
			if(CEnhancedObject.htShemotAzamim!=null) CEnhancedObject.htShemotAzamim.Clear();
			// Every stream still registered is closed before the table is cleared, whichever
			// method opened it.
			foreach(DictionaryEntry de in htStreams) {
				((IStream)de.Value).Close();
			}
			htStreams.Clear();
			object m;
			// The main form is excluded from Close here, but like every other IDisposable entry it
			// is still disposed in the try block below.
			foreach(DictionaryEntry de in htControls) {
				m=de.Value;
				if(m is Dbasic.EnhancedControls.CEnhancedForm && m!=mainForm) {
					((Dbasic.EnhancedControls.CEnhancedForm)m).Close();
				} else if(m is System.Windows.Forms.Timer) {
					((System.Windows.Forms.Timer)m).Enabled=false;
				}
				// Dispose errors are swallowed so that one failing object does not stop the rest
				// of the table from being released.
				try {
					if(m!=null && m is IDisposable) {
						((IDisposable)m).Dispose();
					}
				} catch {
				}
			}
			// The table is cleared only after the loop, because removing entries from a Hashtable
			// while enumerating it throws.
			htControls.Clear();
			GC.Collect();
			System.Windows.Forms.Cursor.Current=Cursors.Default;
		}
		/// <summary>
		/// Startup order matters. Thread slots are set first; initialize creates the emailer and
		/// updater controls and registers the subs; _globals configures those same controls and
		/// builds the io form; and __main_app_start runs the game. Any exception escaping these
		/// steps ends the program with a single load-error dialog.
		/// </summary>
		public b4p(string[] args) {
			try {
				CEnhancedObject=new Dbasic.EnhancedControls.CEnhancedObject(this);
				Other=new Other(this);
				dateFormat="MM/dd/yyyy";
				timeFormat="HH:mm";
				tdRunning=Thread.CurrentThread;
				// b4pdir is the folder of the executing assembly, taken from its CodeBase. Every
				// sound, log and download path below is built from it.
				b4pdir=System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
				cPPC="true";
				// A file: prefix is stripped: six characters for "file:\" and five for "file:/",
				// so the forward-slash form keeps its leading slash. cPPC becomes "false" only
				// when such a prefix was found and the platform is not Windows CE.
				if(b4pdir.StartsWith("file:\\") || b4pdir.StartsWith("file:/")) {
					b4pdir=b4pdir.Remove(0,b4pdir.StartsWith("file:\\")?6:5);
					if(Environment.OSVersion.Platform!=PlatformID.WinCE) {
						cPPC="false";
					}
				}
				// Publishes values in named data slots on the starting thread for code that reads
				// them by slot name; they are visible only to this thread.
				Thread.SetData(Thread.GetNamedDataSlot("cPPC"),bool.Parse(cPPC));
				Thread.SetData(Thread.GetNamedDataSlot("optimized"),true);
				Thread.SetData(Thread.GetNamedDataSlot("b4p"),this);
				Thread.SetData(Thread.GetNamedDataSlot("version"),6.90);
				var__main_args=args;
				// initialize must run before _globals, because _globals writes to
				// __emailer_textbox1 and __emailer_textbox2 and would otherwise dereference null
				// fields.
				initialize();
				_globals();
				__main_app_start();
				// The message loop starts only if startup left a form in shownForm; otherwise the
				// constructor simply returns and the process ends.
				if(shownForm != null) {
					Application.Run(shownForm);
				}
			} catch(System.Exception exx) {
				// Catches failures in startup itself; exceptions inside individual subs are
				// already handled by their own ShowError calls.
				MessageBox.Show("Error loading program.\n" + exx.Message,"Basic4ppc",MessageBoxButtons.OK,MessageBoxIcon.Hand,MessageBoxDefaultButton.Button1);
			}
		}
		/// <summary>
		/// Resets the module variables to their initial values and builds the run-time parts of the
		/// UI: the emailer layout, the io form with two text boxes, two labels and the go timer,
		/// the key routing, and the options menu. It returns "" on success; an exception here
		/// escapes to the constructor's catch.
		/// </summary>
		private string _globals() {
			//****** emailer variable declarations
			var__emailer_textname="";

			// Clears the placeholder text set in initialize.
			__emailer_textbox2.Text="";

			var__emailer_usertext="";

			var__emailer_s="false";

			var__emailer_cm="true";




			//****** setting position and size of emailer
			__emailer_textbox1.Height=90;

			__emailer_textbox2.Height=90;

			__emailer_textbox1.Left=40;

			__emailer_textbox2.Left=40;

			__emailer_textbox1.Top=40;

			__emailer_textbox2.Top=135;

			__emailer_textbox1.Width=300;

			__emailer_textbox2.Width=300;

			//****** set emailer textboxes to multi-line
			__emailer_textbox1.multiline=bool.Parse("true".ToLower(cul));

			// bool.Parse of a lower-cased literal always yields that constant; every Boolean
			// setting in this class uses the same pattern.
			__emailer_textbox2.multiline=bool.Parse("true".ToLower(cul));

			//****** set emailer textbox instructions
			__emailer_textbox1.Text="Type in a message that you want RenraDex to see then activate the SEND option with the right soft-key or from the MenuBar on your unit. Don't forget to include an email address or phone number where we can reach you if you are asking us a question. The message can be as long as you like. To cancel, press the Left Soft-key, or select it from the MenuBar from your unit and activate it. To get back to this message, press TAB or Control+TAB.";

			// Replacement pattern used for each helper object: remove the old object's reverse-map
			// entry, create the new object, store it in htControls under its key, and map it back
			// to that key. This way the map never keeps a stale object under the name.
			if(htControls["__emailer_bw"]!=null) {
				CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_bw"]);
			}
			__emailer_bw=new Bitwise.Bitwise();
			htControls["__emailer_bw"]=__emailer_bw;
			CEnhancedObject.htShemotAzamim[__emailer_bw]="__emailer_bw";
			if(htControls["__emailer_emailere"]!=null) {
				CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_emailere"]);
			}
			// Wraps the emailer form so its GotFocus reaches CEnhancedObject.MetapelEruim; the
			// __emailer_emailere_gotfocus sub then moves focus into one of the text boxes.
			__emailer_emailere=new ControlEvents.ControlEvents((Control)CEnhancedObject.GetControlStringOrRef("emailer","form1"));
			htControls["__emailer_emailere"]=__emailer_emailere;
			CEnhancedObject.htShemotAzamim[__emailer_emailere]="__emailer_emailere";
			__emailer_emailere.GotFocus+=new System.EventHandler(CEnhancedObject.MetapelEruim);
			//******************* main variable declarations
			var__main_presses="0";

			var__main_rn="0";

			var__main_win="false";

			var__main_actions="";

			var__main_errors="0";

			var__main_instruct="";

			var__main_speed="0";

			var__updater_onlycheck="false";

			// Stays empty until a version file is read, so showing features or downloading before
			// __updater_check fills it throws on indexing.
			var__updater_versioninfo=new string[0];

			if(htControls["__updater_featurese"]!=null) {
				CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_featurese"]);
			}
			__updater_featurese=new ControlEvents.ControlEvents((Control)CEnhancedObject.GetControlStringOrRef("updater","features"));
			htControls["__updater_featurese"]=__updater_featurese;
			CEnhancedObject.htShemotAzamim[__updater_featurese]="__updater_featurese";
			__updater_featurese.GotFocus+=new System.EventHandler(CEnhancedObject.MetapelEruim);
			//********* io variable declarations
			var__io_seing="0";

			var__io_ip="false";

			var__io_ws="false";

			var__io_ov="0";

			var__io_os="0";

			var__io_dr="false";

			var__io_lastsub="";

			var__io_ls="false";

			var__io_input="false";

			var__io_cls="";

			var__io_cls1="";

			var__io_k="0";

			//******** set up timer "go"
			{
				Dbasic.EnhancedControls.CEnhancedTimer m=new Dbasic.EnhancedControls.CEnhancedTimer(this);
				m.name="_" + Other.FixRuntimeControlName("go","io").ToLower(cul);
				m.Enabled=bool.Parse("false".ToLower(cul));
				// Removing before Add keeps a rerun of _globals from throwing on a duplicate key;
				// Hashtable.Remove does nothing when the key is absent.
				htControls.Remove(m.name);
				htControls.Add(m.name,m);
				m.AddEvents();
			}
			var__io_numbers="true";

			var__io_punctuation="true";

			var__io_controlchars="true";

			var__io_letters="true";

			var__io_speech="true";

			var__io_spch="true";

			var__io_lastext="";


			//******** set up form "io"
			{
				// The text boxes and labels below look up the io form as "__io_form1", so it must
				// be registered before they are created.
				Dbasic.EnhancedControls.CEnhancedForm m=new Dbasic.EnhancedControls.CEnhancedForm(this);
				m.name="_" + Other.FixRuntimeControlName("Form1","io").ToLower(cul);
				m.Text="Module";
				m.BackColor=System.Drawing.Color.FromArgb(-1);
				htControls.Remove(m.name);
				htControls.Add(m.name,m);
				m.AddEvents();
			}
			//******** set up text box "first"
			{
				// The "first" and "second" boxes share identical bounds on the io form; the print
				// subs alternate between them, making one current at a time.
				Dbasic.EnhancedControls.CEnhancedTextBox m=new Dbasic.EnhancedControls.CEnhancedTextBox(this);
				m.name="_" + Other.FixRuntimeControlName("first","io").ToLower(cul);
				m.Left=40;
				m.Top=40;
				m.Width=300;
				m.Height=100;
				m.Text="";
				m.BackColor=System.Drawing.Color.FromArgb(255,255,255);
				m.ForeColor=System.Drawing.Color.Black;
				((Control)htControls["_"+"_io_form1".ToLower(cul)]).Controls.Add(m);
				htControls.Remove(m.name);
				htControls.Add(m.name,m);
				m.AddEvents();
			}
			//******** set up text box "second"
			{
				Dbasic.EnhancedControls.CEnhancedTextBox m=new Dbasic.EnhancedControls.CEnhancedTextBox(this);
				m.name="_" + Other.FixRuntimeControlName("second","io").ToLower(cul);
				m.Left=40;
				m.Top=40;
				m.Width=300;
				m.Height=100;
				m.Text="";
				m.BackColor=System.Drawing.Color.FromArgb(255,255,255);
				m.ForeColor=System.Drawing.Color.Black;
				((Control)htControls["_"+"_io_form1".ToLower(cul)]).Controls.Add(m);
				htControls.Remove(m.name);
				htControls.Add(m.name,m);
				m.AddEvents();
			}
			//******** setting io textboxes options
			((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).multiline=bool.Parse("true".ToLower(cul));

			((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).multiline=bool.Parse("true".ToLower(cul));

			((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Visible=bool.Parse("false".ToLower(cul));

			((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Visible=bool.Parse("false".ToLower(cul));

			//******** set up label "label1"
			{
				// label1 and label2 also share bounds. They alternate under __io_displaystatus,
				// which uses MyEnabled to pick the current label.
				Dbasic.EnhancedControls.CEnhancedLabel m=new Dbasic.EnhancedControls.CEnhancedLabel(this);
				m.name="_" + Other.FixRuntimeControlName("label1","io").ToLower(cul);
				m.Left=40;
				m.Top=105;
				m.Width=300;
				m.Height=100;
				m.Text="";
				m.BackColor=System.Drawing.Color.FromArgb(-2830136);
				m.ForeColor=System.Drawing.Color.Black;
				((Control)htControls["_"+"_io_form1".ToLower(cul)]).Controls.Add(m);
				htControls.Remove(m.name);
				htControls.Add(m.name,m);
			}
			//******** set up label "label2"
			{
				Dbasic.EnhancedControls.CEnhancedLabel m=new Dbasic.EnhancedControls.CEnhancedLabel(this);
				m.name="_" + Other.FixRuntimeControlName("label2","io").ToLower(cul);
				m.Left=40;
				m.Top=105;
				m.Width=300;
				m.Height=100;
				m.Text="";
				m.BackColor=System.Drawing.Color.FromArgb(-2830136);
				m.ForeColor=System.Drawing.Color.Black;
				((Control)htControls["_"+"_io_form1".ToLower(cul)]).Controls.Add(m);
				htControls.Remove(m.name);
				htControls.Add(m.name,m);
			}
			//******* hide io labels and disable io textboxes
			((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).Visible=bool.Parse("false".ToLower(cul));

			((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).Visible=bool.Parse("false".ToLower(cul));

			((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Enabled=bool.Parse("false".ToLower(cul));

			((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Enabled=bool.Parse("false".ToLower(cul));

			//******* disable io labels and refresh them
			((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).MyEnabled=bool.Parse("false".ToLower(cul));
			((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).Refresh();

			((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).MyEnabled=bool.Parse("false".ToLower(cul));
			((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).Refresh();

			// Both io text boxes send their key presses to the io mykey sub. That sub filters the
			// keys and dispatches them to whichever handler __io_inputcharacter or __io_inputline
			// last named.
			AddRuntimeEvent("_"+Other.FixRuntimeControlName("first","io"),"keypress","_"+Other.FixRuntimeControlName("mykey","io"));

			AddRuntimeEvent("_"+Other.FixRuntimeControlName("second","io"),"keypress","_"+Other.FixRuntimeControlName("mykey","io"));

			// GotFocus on the io form is routed to __io_thisform_gotfocus, which forwards focus to
			// the enabled text box.
			if(htControls["__io_thisform"]!=null) {
				CEnhancedObject.htShemotAzamim.Remove(htControls["__io_thisform"]);
			}
			__io_thisform=new ControlEvents.ControlEvents((Control)CEnhancedObject.GetControlStringOrRef("io","form1"));
			htControls["__io_thisform"]=__io_thisform;
			CEnhancedObject.htShemotAzamim[__io_thisform]="__io_thisform";
			__io_thisform.GotFocus+=new System.EventHandler(CEnhancedObject.MetapelEruim);
			//********set up main menu options
			if(htControls["__io_mm"]!=null) {
				CEnhancedObject.htShemotAzamim.Remove(htControls["__io_mm"]);
			}
			// Builds the menu bar: Close at top level, plus an Options submenu holding the
			// send-message, update and announcement items. Each item's Click goes to
			// CEnhancedObject.MetapelEruim.
			__io_mm=new MainMenu.MainMenu(20);
			htControls["__io_mm"]=__io_mm;
			CEnhancedObject.htShemotAzamim[__io_mm]="__io_mm";
			__io_mm.NewMainMenu();
			if(htControls["__io_closeprogram"]!=null) {
				CEnhancedObject.htShemotAzamim.Remove(htControls["__io_closeprogram"]);
			}
			__io_closeprogram=new MainMenu.MenuItem();
			htControls["__io_closeprogram"]=__io_closeprogram;
			CEnhancedObject.htShemotAzamim[__io_closeprogram]="__io_closeprogram";
			__io_closeprogram.Click+=new System.EventHandler(CEnhancedObject.MetapelEruim);
			__io_closeprogram.NewMenuItem("Close",bool.Parse("true".ToLower(cul)),bool.Parse("false".ToLower(cul)),bool.Parse("false".ToLower(cul)),bool.Parse("true".ToLower(cul)));
			// Close is added to the bar first; Options is added only after its three children are
			// attached.
			__io_mm.AddMenuItem(__io_closeprogram.ControlRef);
			if(htControls["__io_options"]!=null) {
				CEnhancedObject.htShemotAzamim.Remove(htControls["__io_options"]);
			}
			__io_options=new MainMenu.MenuItem();
			htControls["__io_options"]=__io_options;
			CEnhancedObject.htShemotAzamim[__io_options]="__io_options";
			__io_options.NewMenuItem("Options",bool.Parse("true".ToLower(cul)),bool.Parse("false".ToLower(cul)),bool.Parse("false".ToLower(cul)),bool.Parse("false".ToLower(cul)));
			if(htControls["__io_sendmessage"]!=null) {
				CEnhancedObject.htShemotAzamim.Remove(htControls["__io_sendmessage"]);
			}
			__io_sendmessage=new MainMenu.MenuItem();
			htControls["__io_sendmessage"]=__io_sendmessage;
			CEnhancedObject.htShemotAzamim[__io_sendmessage]="__io_sendmessage";
			__io_sendmessage.Click+=new System.EventHandler(CEnhancedObject.MetapelEruim);
			__io_sendmessage.NewMenuItem("Send Message to Blind Raldenex",bool.Parse("true".ToLower(cul)),bool.Parse("false".ToLower(cul)),bool.Parse("false".ToLower(cul)),bool.Parse("true".ToLower(cul)));
			__io_options.AddMenuItem(__io_sendmessage.ControlRef);
			if(htControls["__io_checkforupdates"]!=null) {
				CEnhancedObject.htShemotAzamim.Remove(htControls["__io_checkforupdates"]);
			}
			__io_checkforupdates=new MainMenu.MenuItem();
			htControls["__io_checkforupdates"]=__io_checkforupdates;
			CEnhancedObject.htShemotAzamim[__io_checkforupdates]="__io_checkforupdates";
			__io_checkforupdates.Click+=new System.EventHandler(CEnhancedObject.MetapelEruim);
			__io_checkforupdates.NewMenuItem("Check for Updates",bool.Parse("true".ToLower(cul)),bool.Parse("false".ToLower(cul)),bool.Parse("false".ToLower(cul)),bool.Parse("true".ToLower(cul)));
			__io_options.AddMenuItem(__io_checkforupdates.ControlRef);
			if(htControls["__io_checkforannouncements"]!=null) {
				CEnhancedObject.htShemotAzamim.Remove(htControls["__io_checkforannouncements"]);
			}
			__io_checkforannouncements=new MainMenu.MenuItem();
			htControls["__io_checkforannouncements"]=__io_checkforannouncements;
			CEnhancedObject.htShemotAzamim[__io_checkforannouncements]="__io_checkforannouncements";
			__io_checkforannouncements.Click+=new System.EventHandler(CEnhancedObject.MetapelEruim);
			__io_checkforannouncements.NewMenuItem("Check for Announcements",bool.Parse("true".ToLower(cul)),bool.Parse("false".ToLower(cul)),bool.Parse("false".ToLower(cul)),bool.Parse("true".ToLower(cul)));
			__io_options.AddMenuItem(__io_checkforannouncements.ControlRef);
			__io_mm.AddMenuItem(__io_options.ControlRef);
			// Attaches the finished menu to the io form.
			__io_mm.AddMainMenu((Form)CEnhancedObject.GetControlStringOrRef("io","Form1"));
			//******* delete any displayed history file
			File.Delete(Path.Combine(b4pdir,"displayed.txt"));
			return "";
		}

		//***** emailer subs
		private string __emailer_writemessage() {
			try {
				var__emailer_s="false";

				__emailer_form1.show();

				__emailer_textbox1.Focus();

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_emailer_writemessage");return("");
			}
		}
		/// <summary>
		/// Close handler for the feedback form. While cm is "true" the close is cancelled, so only
		/// closes that follow a Cancel or a finished send (both set cm to "false") go through.
		/// Either way, cm is then reset to "true" and the entry box cleared.
		/// </summary>
		private string __emailer_form1_close() {
			try {
				if(var__emailer_cm.ToLower(cul)=="true") {
					__emailer_form1.cancelClose=true;

				}
				var__emailer_cm="true";

				__emailer_textbox2.Text="";

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_emailer_form1_close");return("");
			}
		}
		/// <summary>
		/// Sets cm to "false" before closing, so the close handler lets this close happen.
		/// </summary>
		private string __emailer_cancelmessage_click() {
			try {
				var__emailer_cm="false";

				__emailer_form1.close();

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_emailer_cancelmessage_click");return("");
			}
		}
		/// <summary>
		/// Send handler with two stages. With no name stored, the first Send saves the message and
		/// turns the entry box into a one-line name prompt. The second Send checks the name
		/// contains a space, stores it, appends the saved message to m.txt and uploads that file by
		/// FTP as the name plus ".txt". Once a name is stored, later Sends take the box as the
		/// message directly. From the upload on, a failure re-enters this method to schedule a
		/// retry helper instead of showing the error.
		/// </summary>
		private string __emailer_sendthemessage_click() {
			string a="";
			int check_error=0;
			try {
				// Re-entry from the catch block below: restore a and jump straight to the retry
				// part, skipping validation and the upload.
				if(err_emailer_sendthemessage_click>0) {
					a=(string)localVars[0];
					if(err_emailer_sendthemessage_click==1) {
						err_emailer_sendthemessage_click=0;
						goto RETRY_1;
					}
				}
				// The length rule applies only in the message stage. The name stage makes the box
				// single-line, so a short name such as "Al B" is not rejected here.
				if(__emailer_textbox2.Text.Length<10 && __emailer_textbox2.multiline.ToString().ToLower(cul)=="true") {
					(System.Windows.Forms.MessageBox.Show("The message has to be at least ten characters or more! Either type in an appropriate message, or activate the CANCEL option to abort and return to the program.","Invalid Input",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) ).ToString();
					return "";
				} else if(!(var__emailer_s.ToLower(cul)=="true") && LCompareEqual(var__emailer_textname,"")) {
					var__emailer_s="true";

					__emailer_textbox1.Text="Please enter your first and last name, then activate the SEND option again.";

					var__emailer_usertext=__emailer_textbox2.Text;

					__emailer_textbox2.Text="";

					__emailer_textbox2.multiline=bool.Parse("false".ToLower(cul));

					__emailer_textbox1.Focus();

					return "";

				}
				// Name stage. a holds the position of the first space as text, or "-1" when there
				// is none, so "Jo" is refused and "Jo Ro" is accepted.
				if(LCompareEqual(var__emailer_textname,"")) {
					a=__emailer_textbox2.Text.IndexOf(" ",0).ToString(cul);

					if(LCompareEqual(a,"-1")) {
						(System.Windows.Forms.MessageBox.Show("Please enter your first and last name separated by a space then activate the SEND option again.","Invalid Input",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) ).ToString();
						__emailer_textbox2.Focus();
						return "";
					}
					// Clearing s and cm lets the saved message go out and lets the form close
					// after sending.
					var__emailer_s="false";

					var__emailer_cm="false";

					var__emailer_textname=__emailer_textbox2.Text;

				} else {
					// A name is already known from an earlier send in this run, so the box holds a
					// new message.
					var__emailer_usertext=__emailer_textbox2.Text;

					var__emailer_cm="false";

				}
				// Restores the message-entry layout and instructions for the next use of the form.
				__emailer_textbox2.multiline=bool.Parse("true".ToLower(cul));

				__emailer_textbox1.Text="Type in a message that you want Blind Raldenex to see then activate the SEND option with the right soft-key or from the MenuBar on your unit. Don't forget to include an email address or phone number where we can reach you if you are asking us a question. The message can be as long as you like. To cancel, press the Left Soft-key, or select it from the MenuBar from your unit and activate it. To get back to this message, press TAB or Control+TAB.";

				// Opens m.txt for appending in ASCII. The file is not deleted after the upload, so
				// each upload also carries the messages written before it.
				htStreams.Add("_emailer_c",new CStreamWriter(Path.Combine(b4pdir,"m.txt"),true,System.Text.Encoding.ASCII));
				// Overwrites the shared dateFormat and timeFormat fields. The first becomes "dddd,
				// MMMM dd, yyyy" after lower-casing and turning each m into M; the second stays
				// "hh:mm tt".
				dateFormat="dddd, mmmm dd, yyyy".ToLower(cul).Replace("m","M");
				timeFormat="hh:mm tt".Replace("M","m").Replace("S","s").Replace("T","t");
				((StreamWriter)htStreams["_emailer_c"]).WriteLine("Message written on "+new DateTime(DateTime.Now.Ticks).ToString(dateFormat,cul)+" at "+new DateTime(DateTime.Now.Ticks).ToString(timeFormat,cul)+".");
				((StreamWriter)htStreams["_emailer_c"]).WriteLine(var__emailer_usertext+"\r\n");

				// The close-and-remove step frees the "_emailer_c" handle so the next send can add
				// it again.
				if(htStreams.Contains("_emailer_c")) {
					((IStream)htStreams["_emailer_c"]).Close();
					htStreams.Remove("_emailer_c");
					System.GC.Collect();
				}
				// From here on, any exception sets err_emailer_sendthemessage_click to 1 and
				// re-enters this method; before this point, an exception goes to ShowError.
				check_error=1;
				if(htControls["__updater_files"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_files"]);
				}
				__updater_files=new FTP.FTP();
				htControls["__updater_files"]=__updater_files;
				CEnhancedObject.htShemotAzamim[__updater_files]="__updater_files";
				__updater_files.Open("RenraDex.example","<message-ftp-user>","<message-ftp-password>");
				// The remote file name is the stored name plus ".txt", so the name typed in the
				// second stage becomes the upload's file name.
				__updater_files.PutFile(Path.Combine(b4pdir,"m.txt"),var__emailer_textname + ".txt");
				__updater_files.Close();
				(System.Windows.Forms.MessageBox.Show("Your message has been submitted. Thanks!","Emailer",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1) ).ToString();
				__emailer_form1.close();
				return "";
				// Reached only by the goto after a failed upload: schedules a helper program in
				// b4pdir to run 20 seconds from now and tells the user.
				RETRY_1:;
				if(htControls["__updater_hw"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_hw"]);
				}
				__updater_hw=new System.Hardware();
				htControls["__updater_hw"]=__updater_hw;
				CEnhancedObject.htShemotAzamim[__updater_hw]="__updater_hw";
				// The start time is now plus 20 seconds, in ticks; the AddHours(0) and
				// AddMinutes(0) calls leave it unchanged.
				System.Hardware.RunAppAtTime(Path.Combine(b4pdir,"TrySendingAgain.exe"),new DateTime(DateTime.Now.Ticks).AddHours(0).AddMinutes(0).AddSeconds(20).Ticks);
				(System.Windows.Forms.MessageBox.Show("We are sorry, but we are unable to send your message at this time. Your machine will keep trying. You can still use your machine normally.","Emailer",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) ).ToString();
				return "";
			} catch(System.Exception exx) {
				// Retry by re-entry: saves the exception and a, records which label to resume at,
				// and calls itself. On that call check_error starts at 0 and the goto skips the
				// assignment, so a failure in the retry part goes to ShowError instead of
				// recursing again.
				if(check_error>0) {
					lastError=exx;
					err_emailer_sendthemessage_click=check_error;
					localVars=new object[]{a};
					return __emailer_sendthemessage_click();
				}
				ShowError(exx,"_emailer_sendthemessage_click");return("");
			}
		}
		/// <summary>
		/// Reports a message to the error-log web service as a GET request, with the program name
		/// and message percent-encoded by __emailer_encode and the version appended as is. If the
		/// request fails, the three values are written to error.dat instead and a helper program is
		/// scheduled for 20 seconds later.
		/// </summary>
		private string __emailer_softwaremessage(string var__emailer_m) {
			int check_error=0;
			try {
				// Re-entry after a failed request jumps to the offline fallback. check_error stays
				// 0 on that call, so a failure while writing error.dat goes to ShowError.
				if(err_emailer_softwaremessage>0) {
					if(err_emailer_softwaremessage==1) {
						err_emailer_softwaremessage=0;
						goto RETRY_1;
					}
				}
				// Any exception from the request onward triggers the fallback.
				check_error=1;
				if(htControls["__emailer_response"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_response"]);
				}
				__emailer_response=new HTTP.WebResponse();
				htControls["__emailer_response"]=__emailer_response;
				CEnhancedObject.htShemotAzamim[__emailer_response]="__emailer_response";
				if(htControls["__emailer_request"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_request"]);
				}
				// Only the name and message pass through __emailer_encode; the version text goes
				// into the query unchanged.
				__emailer_request=new HTTP.WebRequest("http://renradex.example/cgi-bin/errorlog.exw?program=" + __emailer_encode(var__updater_myappname) + "&version=" + var__updater_pversion + "&desc=" + __emailer_encode(var__emailer_m));
				htControls["__emailer_request"]=__emailer_request;
				CEnhancedObject.htShemotAzamim[__emailer_request]="__emailer_request";
				// GetResponse performs the request; the body is not read, and the response is only
				// closed.
				__emailer_response.Value=__emailer_request.GetResponse();
				__emailer_response.Close();
				return "";
				RETRY_1:;
				// Opened with false for the append argument, unlike m.txt, so error.dat holds only
				// the latest report: one line each for program name, version and message.
				htStreams.Add("_emailer_c",new CStreamWriter(Path.Combine(b4pdir,"error.dat"),false,System.Text.Encoding.UTF8));
				((StreamWriter)htStreams["_emailer_c"]).WriteLine(var__updater_myappname);
				((StreamWriter)htStreams["_emailer_c"]).WriteLine(var__updater_pversion);
				((StreamWriter)htStreams["_emailer_c"]).WriteLine(var__emailer_m);

				if(htStreams.Contains("_emailer_c")) {
					((IStream)htStreams["_emailer_c"]).Close();
					htStreams.Remove("_emailer_c");
					System.GC.Collect();
				}
				if(htControls["__updater_hw"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_hw"]);
				}
				__updater_hw=new System.Hardware();
				htControls["__updater_hw"]=__updater_hw;
				CEnhancedObject.htShemotAzamim[__updater_hw]="__updater_hw";
				System.Hardware.RunAppAtTime(Path.Combine(b4pdir,"TrySendingErrorAgain.exe"),new DateTime(DateTime.Now.Ticks).AddHours(0).AddMinutes(0).AddSeconds(20).Ticks);
				return "";
			} catch(System.Exception exx) {
				// Same self-re-entry scheme as the send handler; localVars is empty because this
				// method has no locals to restore.
				if(check_error>0) {
					lastError=exx;
					err_emailer_softwaremessage=check_error;
					localVars=new object[]{};
					return __emailer_softwaremessage(var__emailer_m);
				}
				ShowError(exx,"_emailer_softwaremessage");return("");
			}
		}
		/// <summary>
		/// Percent-encodes text for the query string: letters and digits pass through, and every
		/// other character becomes "%" followed by __emailer_bw.DecToHex of its code. __emailer_bw
		/// is created in _globals, so this must not run before that.
		/// </summary>
		private string __emailer_encode(string var__emailer_m) {
			string a="";
			string var__emailer_d="";
			double var__emailer_l,var__emailer_i;
			try {
				a="";

				var__emailer_d="0";

				// l is the last index. For an empty string it is -1, the loop does not run, and ""
				// is returned.
				var__emailer_l=var__emailer_m.Length-1;
				// The index is kept twice: as the double i, which drives the loop test, and as the
				// string d, which is parsed for every character access. Both start at 0 and move
				// together at the end of each pass.
				var__emailer_i=(var__emailer_d=="")?(0):(double.Parse(var__emailer_d,cul));
				while(var__emailer_i<=var__emailer_l) {
					// Example: "a b" keeps 'a', turns the space (code 32) into "%" plus
					// DecToHex(32), then keeps 'b'. char.IsLetter also accepts non-ASCII letters,
					// so those pass through unencoded.
					if(!(char.IsDigit(var__emailer_m[(int)((var__emailer_d=="")?(0):(double.Parse(var__emailer_d,cul)))]).ToString().ToLower(cul)=="true") && !(char.IsLetter(var__emailer_m[(int)((var__emailer_d=="")?(0):(double.Parse(var__emailer_d,cul)))]).ToString().ToLower(cul)=="true")) {
						a=a + "%" + __emailer_bw.DecToHex((int)var__emailer_m[(int)((var__emailer_d=="")?(0):(double.Parse(var__emailer_d,cul)))]);
					} else {
						a += var__emailer_m[(int)((var__emailer_d=="")?(0):(double.Parse(var__emailer_d,cul)))];
					}

					// Advances i and stores the new value as d in one step; for example, after
					// index 2 both become 3.
					var__emailer_d=(var__emailer_i=var__emailer_i+1).ToString(cul);
				}

				return a;
			} catch(System.Exception exx) {
				ShowError(exx,"_emailer_encode");return("");
			}
		}
		/// <summary>
		/// Focus lands in the message box once it has text, otherwise in the instruction box.
		/// </summary>
		private string __emailer_emailere_gotfocus() {
			try {
				if(__emailer_textbox2.Text.Length.ToString()=="0") {
					__emailer_textbox1.Focus();
				} else {
					__emailer_textbox2.Focus();
				}
				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_emailer_emailere_gotfocus");return("");
			}
		}
		/// <summary>
		/// Makes the instruction box act as read-only. Tab moves to the entry box; any other key is
		/// appended to the entry box's text, the caret is moved to its end, and the key is
		/// suppressed in the instruction box.
		/// </summary>
		private string __emailer_textbox1_keypress(string var__emailer_key) {
			try {
				if((LCompareEqual(var__emailer_key,"\t"))) {
					__emailer_textbox1.handled=true;

					__emailer_textbox2.Focus();

					return "";
				}
				__emailer_textbox2.Text=__emailer_textbox2.Text + var__emailer_key;

				// Setting SelectionStart to Text.Length puts the caret after the appended
				// character, so further typing continues at the end.
				__emailer_textbox2.SelectionStart=__emailer_textbox2.Text.Length;
				__emailer_textbox2.Focus();

				__emailer_textbox1.handled=true;

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_emailer_textbox1_keypress");return("");
			}
		}
		/// <summary>
		/// Tab in the entry box returns to the instructions; every other key is left to the text
		/// box.
		/// </summary>
		private string __emailer_textbox2_keypress(string var__emailer_key) {
			try {
				if(LCompareEqual(var__emailer_key,"\t")) {
					__emailer_textbox2.handled=true;
					__emailer_textbox1.Focus();
					return "";
				}
				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_emailer_textbox2_keypress");return("");
			}
		}

		//***** main subs
		private string __main_app_start() {
			try {
				if(htControls["__main_speaker"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_speaker"]);
				}
				// Each hssNET object goes through the same steps: clear the old reverse-map entry,
				// create and store the new object, map it to its key, and register its events.
				// Sounds are then loaded from b4pdir.
				htControls["__main_speaker"]=new hssNET.Speaker();
				CEnhancedObject.htShemotAzamim[(hssNET.Speaker)htControls["__main_speaker"]]="__main_speaker";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Speaker)htControls["__main_speaker"],"__main_speaker");
				((hssNET.Speaker)htControls["__main_speaker"]).open((uint)44100,(uint)16,bool.Parse("true".ToLower(cul)),(uint)0,(uint)16);
				if(htControls["__main_owchannel"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_owchannel"]);
				}
				htControls["__main_owchannel"]=new hssNET.Channel1();
				CEnhancedObject.htShemotAzamim[(hssNET.Channel1)htControls["__main_owchannel"]]="__main_owchannel";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Channel1)htControls["__main_owchannel"],"__main_owchannel");
				if(htControls["__main_ow"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_ow"]);
				}
				// Sounds are played in pairs with channels: playSound's result is passed to
				// speaker.channel, and the channel it returns is stored in the matching channel
				// entry, whose Playing flag the game polls.
				htControls["__main_ow"]=new hssNET.Sound();
				CEnhancedObject.htShemotAzamim[(hssNET.Sound)htControls["__main_ow"]]="__main_ow";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Sound)htControls["__main_ow"],"__main_ow");
				((hssNET.Sound)htControls["__main_ow"]).load(b4pdir + "/ow.wav");
				if(htControls["__main_slowchannel"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_slowchannel"]);
				}
				htControls["__main_slowchannel"]=new hssNET.Channel1();
				CEnhancedObject.htShemotAzamim[(hssNET.Channel1)htControls["__main_slowchannel"]]="__main_slowchannel";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Channel1)htControls["__main_slowchannel"],"__main_slowchannel");
				if(htControls["__main_slow"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_slow"]);
				}
				htControls["__main_slow"]=new hssNET.Sound();
				CEnhancedObject.htShemotAzamim[(hssNET.Sound)htControls["__main_slow"]]="__main_slow";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Sound)htControls["__main_slow"],"__main_slow");
				((hssNET.Sound)htControls["__main_slow"]).load(b4pdir + "/slow.wav");
				if(htControls["__main_letterchannel"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_letterchannel"]);
				}
				htControls["__main_letterchannel"]=new hssNET.Channel1();
				CEnhancedObject.htShemotAzamim[(hssNET.Channel1)htControls["__main_letterchannel"]]="__main_letterchannel";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Channel1)htControls["__main_letterchannel"],"__main_letterchannel");
				if(htControls["__main_letter"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_letter"]);
				}
				htControls["__main_letter"]=new hssNET.Sound();
				CEnhancedObject.htShemotAzamim[(hssNET.Sound)htControls["__main_letter"]]="__main_letter";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Sound)htControls["__main_letter"],"__main_letter");
				if(htControls["__main_bonkchannel"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_bonkchannel"]);
				}
				htControls["__main_bonkchannel"]=new hssNET.Channel1();
				CEnhancedObject.htShemotAzamim[(hssNET.Channel1)htControls["__main_bonkchannel"]]="__main_bonkchannel";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Channel1)htControls["__main_bonkchannel"],"__main_bonkchannel");
				if(htControls["__main_inchannel"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_inchannel"]);
				}
				htControls["__main_inchannel"]=new hssNET.Channel1();
				CEnhancedObject.htShemotAzamim[(hssNET.Channel1)htControls["__main_inchannel"]]="__main_inchannel";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Channel1)htControls["__main_inchannel"],"__main_inchannel");
				if(htControls["__main_outchannel"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_outchannel"]);
				}
				htControls["__main_outchannel"]=new hssNET.Channel1();
				CEnhancedObject.htShemotAzamim[(hssNET.Channel1)htControls["__main_outchannel"]]="__main_outchannel";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Channel1)htControls["__main_outchannel"],"__main_outchannel");
				if(htControls["__main_laughchannel"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_laughchannel"]);
				}
				htControls["__main_laughchannel"]=new hssNET.Channel1();
				CEnhancedObject.htShemotAzamim[(hssNET.Channel1)htControls["__main_laughchannel"]]="__main_laughchannel";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Channel1)htControls["__main_laughchannel"],"__main_laughchannel");
				if(htControls["__main_dir"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_dir"]);
				}
				htControls["__main_dir"]=new hssNET.Sound();
				CEnhancedObject.htShemotAzamim[(hssNET.Sound)htControls["__main_dir"]]="__main_dir";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Sound)htControls["__main_dir"],"__main_dir");
				((hssNET.Sound)htControls["__main_dir"]).load(b4pdir + "/directions.wav");
				if(htControls["__main_dirchannel"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_dirchannel"]);
				}
				htControls["__main_dirchannel"]=new hssNET.Channel1();
				CEnhancedObject.htShemotAzamim[(hssNET.Channel1)htControls["__main_dirchannel"]]="__main_dirchannel";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Channel1)htControls["__main_dirchannel"],"__main_dirchannel");


				// With speech off, __io_mykey never swallows the first key after a prompt in this
				// game.
				var__io_speech="false";

				// Identity values used by __updater_check and __emailer_softwaremessage. The
				// executable path is the running assembly's location, which __updater_getdown
				// schedules to restart after an update.
				var__updater_myappname="Wack-a-Mole";

				var__updater_myappexe=Assembly.GetExecutingAssembly().Location;

				var__updater_pversion="1.0";

				var__updater_upd="wackamole.txt";

				// The second argument names a marker file in b4pdir; on the device, the first-run
				// reminder appears only while that file is missing.
				__io_show("Wack-a-Mole","wack");

				// Records the title in the history log and shows it in an io text box.
				__io_printwithnotime("wack-a-mole");

				//******** set up timer "wack"
				{
					// The wack timer gives the player its Interval in milliseconds to answer each
					// letter. __main_game_begin enables it, and __main_key_check or its own tick
					// disables it.
					Dbasic.EnhancedControls.CEnhancedTimer m=new Dbasic.EnhancedControls.CEnhancedTimer(this);
					m.name="_" + Other.FixRuntimeControlName("wack","main").ToLower(cul);
					m.Enabled=bool.Parse("false".ToLower(cul));
					htControls.Remove(m.name);
					htControls.Add(m.name,m);
					m.AddEvents();
				}
				//********setting interval of wack
				((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__main_wack"]).Interval=1500;

				// The intro plays synchronously, before __main_app_start returns and therefore
				// before the message loop starts.
				__main_intro();

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_app_start");return("");
			}
		}
		/// <summary>
		/// Fires when no key arrived within the interval. The timer is stopped first so it cannot
		/// fire again during the miss sounds; then the round counts as a miss.
		/// </summary>
		private string __main_wack_tick() {
			try {
				((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__main_wack"]).Enabled=bool.Parse("false".ToLower(cul));

				__main_missed();

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_wack_tick");return("");
			}
		}
		/// <summary>
		/// Intro sequence: loads the in, out, laugh and bonk sounds into fields used by the rest of
		/// the game, then plays three rounds of out, laugh and in. It follows with one more out and
		/// three files through Other.Sound with 500 ms pauses, then hands over to __main_intro2.
		/// </summary>
		private string __main_intro() {
			string var__main_d="";
			double var__main_l,var__main_i;
			try {
				if(htControls["__main_channela"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_channela"]);
				}
				htControls["__main_channela"]=new hssNET.Channel1();
				CEnhancedObject.htShemotAzamim[(hssNET.Channel1)htControls["__main_channela"]]="__main_channela";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Channel1)htControls["__main_channela"],"__main_channela");
				if(htControls["__main_in"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_in"]);
				}
				__main_in=new hssNET.Sound();
				htControls["__main_in"]=__main_in;
				CEnhancedObject.htShemotAzamim[__main_in]="__main_in";
				__main_in.load(b4pdir + "/in.wav");
				if(htControls["__main_out"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_out"]);
				}
				__main_out=new hssNET.Sound();
				htControls["__main_out"]=__main_out;
				CEnhancedObject.htShemotAzamim[__main_out]="__main_out";
				__main_out.load(b4pdir + "/out.wav");
				if(htControls["__main_laugh"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_laugh"]);
				}
				__main_laugh=new hssNET.Sound();
				htControls["__main_laugh"]=__main_laugh;
				CEnhancedObject.htShemotAzamim[__main_laugh]="__main_laugh";
				__main_laugh.load(b4pdir + "/laugh.wav");
				if(htControls["__main_bonk"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_bonk"]);
				}
				__main_bonk=new hssNET.Sound();
				htControls["__main_bonk"]=__main_bonk;
				CEnhancedObject.htShemotAzamim[__main_bonk]="__main_bonk";
				__main_bonk.load(b4pdir + "/bonk.wav");

				// Loop from 0 to 2 inclusive: i takes 0, 1 and 2, so the out-laugh-in round plays
				// three times.
				var__main_d="0";

				var__main_l=2;
				var__main_i=(var__main_d=="")?(0):(double.Parse(var__main_d,cul));
				while(var__main_i<=var__main_l) {
					((hssNET.Channel1)htControls["__main_outchannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(__main_out.Value()));

					// These empty loops spin on the channel's Playing flag without
					// Application.DoEvents, so no window messages are processed until each sound
					// ends.
					do {

					} while(((hssNET.Channel1)htControls["__main_outchannel"]).Playing.ToString().ToLower(cul)=="true");
					((hssNET.Channel1)htControls["__main_laughchannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(__main_laugh.Value()));

					do {

					} while(((hssNET.Channel1)htControls["__main_laughchannel"]).Playing.ToString().ToLower(cul)=="true");
					((hssNET.Channel1)htControls["__main_inchannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(__main_in.Value()));

					do {

					} while(((hssNET.Channel1)htControls["__main_inchannel"]).Playing.ToString().ToLower(cul)=="true");
					// Advances both copies of the loop counter together.
					var__main_d=(var__main_i=var__main_i+1).ToString(cul);
				}

				((hssNET.Channel1)htControls["__main_outchannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(__main_out.Value()));

				do {

				} while(((hssNET.Channel1)htControls["__main_outchannel"]).Playing.ToString().ToLower(cul)=="true");
				// These calls go through Other.Sound with fixed sleeps rather than channels, so
				// their timing comes from the 500 ms pauses, not from sound length.
				Other.Sound(Path.Combine(b4pdir,"laugh.wav"));

				Thread.Sleep(500);

				Other.Sound(Path.Combine(b4pdir,"bonk.wav"));

				Thread.Sleep(500);

				Other.Sound(Path.Combine(b4pdir,"in.wav"));

				__main_intro2();

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_intro");return("");
			}
		}
		/// <summary>
		/// Registers directionsyesno as the next single-key handler before starting the welcome
		/// sound. A key pressed during the welcome therefore already answers it; the sound is not
		/// waited on.
		/// </summary>
		private string __main_intro2() {
			try {
				__io_inputcharacter("directionsyesno");

				if(htControls["__main_welcome"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_welcome"]);
				}
				htControls["__main_welcome"]=new hssNET.Sound();
				CEnhancedObject.htShemotAzamim[(hssNET.Sound)htControls["__main_welcome"]]="__main_welcome";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Sound)htControls["__main_welcome"],"__main_welcome");
				((hssNET.Sound)htControls["__main_welcome"]).load(b4pdir + "/welcome.wav");
				if(htControls["__main_welcomechannel"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_welcomechannel"]);
				}
				htControls["__main_welcomechannel"]=new hssNET.Channel1();
				CEnhancedObject.htShemotAzamim[(hssNET.Channel1)htControls["__main_welcomechannel"]]="__main_welcomechannel";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Channel1)htControls["__main_welcomechannel"],"__main_welcomechannel");
				((hssNET.Channel1)htControls["__main_welcomechannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(((hssNET.Sound)htControls["__main_welcome"]).Value()));

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_intro2");return("");
			}
		}
		/// <summary>
		/// Handles the answer to the directions question. The welcome channel is stopped if
		/// playing, then disposed and removed so __main_intro2 can create a fresh one. y or Y plays
		/// the directions, n or N starts the game, and any other key except "" and "0" asks again.
		/// </summary>
		private string __main_directionsyesno(string var__main_dyn) {
			try {
				if(((hssNET.Channel1)htControls["__main_welcomechannel"]).Playing.ToString().ToLower(cul)=="true") {
					((hssNET.Channel1)htControls["__main_welcomechannel"]).StopChannel();
				}
				// After Dispose the key is removed too, so no later lookup finds a disposed
				// channel.
				if(((hssNET.Channel1)htControls["__main_welcomechannel"]!=null) && ((hssNET.Channel1)htControls["__main_welcomechannel"] is IDisposable)) {
					CEnhancedObject.htShemotAzamim.Remove(((hssNET.Channel1)htControls["__main_welcomechannel"]));
					((IDisposable)(hssNET.Channel1)htControls["__main_welcomechannel"]).Dispose();
					htControls.Remove("__main_welcomechannel");
				}

				var__main_instruct=var__main_dyn;

				if(LCompareEqual(var__main_instruct,"y") || LCompareEqual(var__main_instruct,"Y")) {
					__main_directions();

				} else if(LCompareEqual(var__main_instruct,"n") || LCompareEqual(var__main_instruct,"N")) {
					__main_game_begin();

				} else if(!CompareEqual(var__main_instruct,"")) {
					// Asking again re-registers the handler through __main_intro2. For "" or "0"
					// nothing is registered, and input stays closed because __io_mykey closed it
					// before dispatch.
					__main_direcagain();

				}
				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_directionsyesno");return("");
			}
		}
		/// <summary>
		/// Replays the welcome prompt, which re-registers the directions handler.
		/// </summary>
		private string __main_direcagain() {
			try {
				__main_intro2();

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_direcagain");return("");
			}
		}
		/// <summary>
		/// Registers prestart before starting the directions sound without waiting, so any key
		/// moves on to the game; the directions sound is not stopped by that.
		/// </summary>
		private string __main_directions() {
			try {
				__io_inputcharacter("prestart");

				((hssNET.Channel1)htControls["__main_dirchannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(((hssNET.Sound)htControls["__main_dir"]).Value()));

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_directions");return("");
			}
		}
		/// <summary>
		/// The key value is ignored; any key starts the game.
		/// </summary>
		private string __main_prestart(string var__main_k) {
			try {
				__main_game_begin();

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_prestart");return("");
			}
		}
		/// <summary>
		/// Resets hits and misses for a new game; presses and the win flag keep their values.
		/// </summary>
		private string __main_start_over() {
			try {
				var__main_speed="0";

				var__main_errors="0";

				__main_game_begin();

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_start_over");return("");
			}
		}
		/// <summary>
		/// One round: enables letter, digit and punctuation keys, plays out and waits, picks a
		/// random lower-case letter and plays its recording. It then registers key_check and starts
		/// the wack timer. The round ends when either a key reaches key_check or the timer tick
		/// reaches __main_missed.
		/// </summary>
		private string __main_game_begin() {
			try {
				var__io_letters="true";

				var__io_numbers="true";

				var__io_punctuation="true";

				((hssNET.Channel1)htControls["__main_outchannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(__main_out.Value()));

				// Application.DoEvents keeps messages flowing while waiting, so key presses can
				// arrive during the sound; they go only to whatever handler is pending at that
				// moment.
				while(((hssNET.Channel1)htControls["__main_outchannel"]).Playing.ToString().ToLower(cul)=="true") {
					Application.DoEvents();
				}
				// Random.Next excludes its upper bound, so the code is 97 to 122, the character
				// codes of 'a' to 'z'. The matching recording is "<code>.wav", for example
				// "97.wav".
				var__main_rn=rnd.Next(97,123).ToString(cul);

				((hssNET.Sound)htControls["__main_letter"]).load(b4pdir + "/" + var__main_rn + ".wav");

				((hssNET.Channel1)htControls["__main_letterchannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(((hssNET.Sound)htControls["__main_letter"]).Value()));

				// The key handler is registered before the timer starts, so a key pressed right
				// away is still judged.
				__io_inputcharacter("key_check");

				((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__main_wack"]).Enabled=bool.Parse("true".ToLower(cul));

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_game_begin");return("");
			}
		}
		/// <summary>
		/// Judges one key. The timer is stopped first so a tick cannot also count the round as a
		/// miss, and presses is incremented for every judged key.
		/// </summary>
		private string __main_key_check(string var__main_kc) {
			try {
				((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__main_wack"]).Enabled=bool.Parse("false".ToLower(cul));

				var__main_presses=(((var__main_presses=="")?(0):(double.Parse(var__main_presses,cul))) + (double)1).ToString(cul);

				// The stored code is turned into its character for comparison: rn "97" gives "a".
				// Only that exact lower-case letter is a hit; "A" or any other key counts as a
				// miss.
				if(RCompareEqual(((char)(int)((var__main_rn=="")?(0):(double.Parse(var__main_rn,cul)))).ToString(),var__main_kc)) {

					__main_got_me();

					return "";
				}
				__main_missed();

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_key_check");return("");
			}
		}
		/// <summary>
		/// Hit: blocks letter, digit and punctuation keys during the feedback sounds so __io_mykey
		/// rejects them. It plays bonk and in together, waits for bonk, then plays ow and waits,
		/// and increments hits.
		/// </summary>
		private string __main_got_me() {
			try {
				var__io_letters="false";

				var__io_numbers="false";

				var__io_punctuation="false";

				((hssNET.Channel1)htControls["__main_bonkchannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(__main_bonk.Value()));

				((hssNET.Channel1)htControls["__main_inchannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(__main_in.Value()));

				// Only the bonk channel is awaited here, so in may still be playing when ow
				// starts.
				while(((hssNET.Channel1)htControls["__main_bonkchannel"]).Playing.ToString().ToLower(cul)=="true") {
					Application.DoEvents();
				}
				((hssNET.Channel1)htControls["__main_owchannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(((hssNET.Sound)htControls["__main_ow"]).Value()));

				while(((hssNET.Channel1)htControls["__main_owchannel"]).Playing.ToString().ToLower(cul)=="true") {
					Application.DoEvents();
				}
				// Hits are compared as strings produced by the en-US ToString, so 20.0 formats as
				// "20" and matches the checks below.
				var__main_speed=(((var__main_speed=="")?(0):(double.Parse(var__main_speed,cul))) + (double)1).ToString(cul);

				// Speed levels: at 20, 40, 60 and 80 hits an announcement plays and the wack
				// interval drops to 1300, 1000, 800 and 600 ms. At 100 hits the game is won after
				// a 2-second pause; any other count starts the next round.
				if(LCompareEqual(var__main_speed,"20")) {
					__main_two();

				} else if(LCompareEqual(var__main_speed,"40")) {
					__main_three();

				} else if(LCompareEqual(var__main_speed,"60")) {
					__main_four();

				} else if(LCompareEqual(var__main_speed,"80")) {
					__main_five();

				} else if(LCompareEqual(var__main_speed,"100")) {
					Thread.Sleep(2000);

					__main_game_win();

				} else {
					__main_game_begin();

				}
				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_got_me");return("");
			}
		}
		/// <summary>
		/// Level announcement at 20 hits: creates a sound and channel for two.wav and waits for it
		/// while pumping messages. It then sets the wack interval to 1300 ms, disposes and removes
		/// both objects, and starts the next round.
		/// </summary>
		private string __main_two() {
			try {
				if(htControls["__main_twosound"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_twosound"]);
				}
				htControls["__main_twosound"]=new hssNET.Sound();
				CEnhancedObject.htShemotAzamim[(hssNET.Sound)htControls["__main_twosound"]]="__main_twosound";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Sound)htControls["__main_twosound"],"__main_twosound");
				((hssNET.Sound)htControls["__main_twosound"]).load(b4pdir + "/two.wav");
				if(htControls["__main_twochannel"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_twochannel"]);
				}
				htControls["__main_twochannel"]=new hssNET.Channel1();
				CEnhancedObject.htShemotAzamim[(hssNET.Channel1)htControls["__main_twochannel"]]="__main_twochannel";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Channel1)htControls["__main_twochannel"],"__main_twochannel");
				((hssNET.Channel1)htControls["__main_twochannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(((hssNET.Sound)htControls["__main_twosound"]).Value()));

				while(((hssNET.Channel1)htControls["__main_twochannel"]).Playing.ToString().ToLower(cul)=="true") {
					Application.DoEvents();
				}
				((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__main_wack"]).Interval=1300;
				// Dispose and removal mean the next call to this sub recreates both objects from
				// scratch.
				if(htControls["__main_twosound"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(((hssNET.Sound)htControls["__main_twosound"]));
					((IDisposable)(hssNET.Sound)htControls["__main_twosound"]).Dispose();
					htControls.Remove("__main_twosound");
				}
				if(((hssNET.Channel1)htControls["__main_twochannel"]!=null) && ((hssNET.Channel1)htControls["__main_twochannel"] is IDisposable)) {
					CEnhancedObject.htShemotAzamim.Remove(((hssNET.Channel1)htControls["__main_twochannel"]));
					((IDisposable)(hssNET.Channel1)htControls["__main_twochannel"]).Dispose();
					htControls.Remove("__main_twochannel");
				}

				__main_game_begin();

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_two");return("");
			}
		}
		/// <summary>
		/// Same steps as __main_two with three.wav and a 1000 ms interval, reached at 40 hits.
		/// </summary>
		private string __main_three() {
			try {
				if(htControls["__main_threesound"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_threesound"]);
				}
				htControls["__main_threesound"]=new hssNET.Sound();
				CEnhancedObject.htShemotAzamim[(hssNET.Sound)htControls["__main_threesound"]]="__main_threesound";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Sound)htControls["__main_threesound"],"__main_threesound");
				((hssNET.Sound)htControls["__main_threesound"]).load(b4pdir + "/three.wav");
				if(htControls["__main_threechannel"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_threechannel"]);
				}
				htControls["__main_threechannel"]=new hssNET.Channel1();
				CEnhancedObject.htShemotAzamim[(hssNET.Channel1)htControls["__main_threechannel"]]="__main_threechannel";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Channel1)htControls["__main_threechannel"],"__main_threechannel");
				((hssNET.Channel1)htControls["__main_threechannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(((hssNET.Sound)htControls["__main_threesound"]).Value()));

				while(((hssNET.Channel1)htControls["__main_threechannel"]).Playing.ToString().ToLower(cul)=="true") {
					Application.DoEvents();
				}
				((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__main_wack"]).Interval=1000;
				if(htControls["__main_threesound"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(((hssNET.Sound)htControls["__main_threesound"]));
					((IDisposable)(hssNET.Sound)htControls["__main_threesound"]).Dispose();
					htControls.Remove("__main_threesound");
				}
				if(((hssNET.Channel1)htControls["__main_threechannel"]!=null) && ((hssNET.Channel1)htControls["__main_threechannel"] is IDisposable)) {
					CEnhancedObject.htShemotAzamim.Remove(((hssNET.Channel1)htControls["__main_threechannel"]));
					((IDisposable)(hssNET.Channel1)htControls["__main_threechannel"]).Dispose();
					htControls.Remove("__main_threechannel");
				}

				__main_game_begin();

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_three");return("");
			}
		}
		/// <summary>
		/// Same steps as __main_two with four.wav and an 800 ms interval, reached at 60 hits.
		/// </summary>
		private string __main_four() {
			try {
				if(htControls["__main_foursound"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_foursound"]);
				}
				htControls["__main_foursound"]=new hssNET.Sound();
				CEnhancedObject.htShemotAzamim[(hssNET.Sound)htControls["__main_foursound"]]="__main_foursound";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Sound)htControls["__main_foursound"],"__main_foursound");
				((hssNET.Sound)htControls["__main_foursound"]).load(b4pdir + "/four.wav");
				if(htControls["__main_fourchannel"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_fourchannel"]);
				}
				htControls["__main_fourchannel"]=new hssNET.Channel1();
				CEnhancedObject.htShemotAzamim[(hssNET.Channel1)htControls["__main_fourchannel"]]="__main_fourchannel";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Channel1)htControls["__main_fourchannel"],"__main_fourchannel");
				((hssNET.Channel1)htControls["__main_fourchannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(((hssNET.Sound)htControls["__main_foursound"]).Value()));

				while(((hssNET.Channel1)htControls["__main_fourchannel"]).Playing.ToString().ToLower(cul)=="true") {
					Application.DoEvents();
				}
				((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__main_wack"]).Interval=800;
				if(htControls["__main_foursound"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(((hssNET.Sound)htControls["__main_foursound"]));
					((IDisposable)(hssNET.Sound)htControls["__main_foursound"]).Dispose();
					htControls.Remove("__main_foursound");
				}
				if(((hssNET.Channel1)htControls["__main_fourchannel"]!=null) && ((hssNET.Channel1)htControls["__main_fourchannel"] is IDisposable)) {
					CEnhancedObject.htShemotAzamim.Remove(((hssNET.Channel1)htControls["__main_fourchannel"]));
					((IDisposable)(hssNET.Channel1)htControls["__main_fourchannel"]).Dispose();
					htControls.Remove("__main_fourchannel");
				}

				__main_game_begin();

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_four");return("");
			}
		}
		/// <summary>
		/// Same steps as __main_two with five.wav and a 600 ms interval, reached at 80 hits.
		/// </summary>
		private string __main_five() {
			try {
				if(htControls["__main_fivesound"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_fivesound"]);
				}
				htControls["__main_fivesound"]=new hssNET.Sound();
				CEnhancedObject.htShemotAzamim[(hssNET.Sound)htControls["__main_fivesound"]]="__main_fivesound";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Sound)htControls["__main_fivesound"],"__main_fivesound");
				((hssNET.Sound)htControls["__main_fivesound"]).load(b4pdir + "/five.wav");
				if(htControls["__main_fivechannel"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_fivechannel"]);
				}
				htControls["__main_fivechannel"]=new hssNET.Channel1();
				CEnhancedObject.htShemotAzamim[(hssNET.Channel1)htControls["__main_fivechannel"]]="__main_fivechannel";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Channel1)htControls["__main_fivechannel"],"__main_fivechannel");
				((hssNET.Channel1)htControls["__main_fivechannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(((hssNET.Sound)htControls["__main_fivesound"]).Value()));

				while(((hssNET.Channel1)htControls["__main_fivechannel"]).Playing.ToString().ToLower(cul)=="true") {
					Application.DoEvents();
				}
				((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__main_wack"]).Interval=600;
				if(htControls["__main_fivesound"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(((hssNET.Sound)htControls["__main_fivesound"]));
					((IDisposable)(hssNET.Sound)htControls["__main_fivesound"]).Dispose();
					htControls.Remove("__main_fivesound");
				}
				if(((hssNET.Channel1)htControls["__main_fivechannel"]!=null) && ((hssNET.Channel1)htControls["__main_fivechannel"] is IDisposable)) {
					CEnhancedObject.htShemotAzamim.Remove(((hssNET.Channel1)htControls["__main_fivechannel"]));
					((IDisposable)(hssNET.Channel1)htControls["__main_fivechannel"]).Dispose();
					htControls.Remove("__main_fivechannel");
				}

				__main_game_begin();

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_five");return("");
			}
		}
		/// <summary>
		/// Miss: blocks character keys, plays in, laugh and slow in turn (waiting on each with
		/// DoEvents), then increments misses. With fewer than 3 misses another round starts and ""
		/// is returned; the third miss ends the game and returns "true".
		/// </summary>
		private string __main_missed() {
			try {
				var__io_letters="false";

				var__io_numbers="false";

				var__io_punctuation="false";

				((hssNET.Channel1)htControls["__main_inchannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(__main_in.Value()));

				while(((hssNET.Channel1)htControls["__main_inchannel"]).Playing.ToString().ToLower(cul)=="true") {
					Application.DoEvents();
				}
				((hssNET.Channel1)htControls["__main_laughchannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(__main_laugh.Value()));

				while(((hssNET.Channel1)htControls["__main_laughchannel"]).Playing.ToString().ToLower(cul)=="true") {
					Application.DoEvents();
				}
				((hssNET.Channel1)htControls["__main_slowchannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(((hssNET.Sound)htControls["__main_slow"]).Value()));

				while(((hssNET.Channel1)htControls["__main_slowchannel"]).Playing.ToString().ToLower(cul)=="true") {
					Application.DoEvents();
				}
				// Example: errors "0" becomes "1" and play continues; "2" becomes "3" and the game
				// is over.
				var__main_errors=(((var__main_errors=="")?(0):(double.Parse(var__main_errors,cul))) + (double)1).ToString(cul);

				if(((var__main_errors=="")?(0):(double.Parse(var__main_errors,cul)))<3) {

					__main_game_begin();

					return "";

				} else {
					__main_game_over();

					return "true";

				}
			} catch(System.Exception exx) {
				ShowError(exx,"_main_missed");return("");
			}
		}
		/// <summary>
		/// Game over: three laughs in a row, each awaited. Letters are then enabled again for the
		/// y/n answer, again is registered and lost.wav is played; digits and punctuation stay
		/// blocked from the miss.
		/// </summary>
		private string __main_game_over() {
			try {
				((hssNET.Channel1)htControls["__main_laughchannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(__main_laugh.Value()));

				while(((hssNET.Channel1)htControls["__main_laughchannel"]).Playing.ToString().ToLower(cul)=="true") {
					Application.DoEvents();
				}
				((hssNET.Channel1)htControls["__main_laughchannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(__main_laugh.Value()));

				while(((hssNET.Channel1)htControls["__main_laughchannel"]).Playing.ToString().ToLower(cul)=="true") {
					Application.DoEvents();
				}
				((hssNET.Channel1)htControls["__main_laughchannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(__main_laugh.Value()));

				while(((hssNET.Channel1)htControls["__main_laughchannel"]).Playing.ToString().ToLower(cul)=="true") {
					Application.DoEvents();
				}
				var__io_letters="true";

				// The answer handler is registered before lost.wav starts, and the wait loop pumps
				// messages. A key during that sound therefore reaches __main_again, which stops
				// the channel.
				__io_inputcharacter("again");

				if(htControls["__main_lostchannel"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_lostchannel"]);
				}
				htControls["__main_lostchannel"]=new hssNET.Channel1();
				CEnhancedObject.htShemotAzamim[(hssNET.Channel1)htControls["__main_lostchannel"]]="__main_lostchannel";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Channel1)htControls["__main_lostchannel"],"__main_lostchannel");
				if(htControls["__main_lost"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_lost"]);
				}
				htControls["__main_lost"]=new hssNET.Sound();
				CEnhancedObject.htShemotAzamim[(hssNET.Sound)htControls["__main_lost"]]="__main_lost";
				CEnhancedObject.AddEventsForUnknownControls((hssNET.Sound)htControls["__main_lost"],"__main_lost");
				((hssNET.Sound)htControls["__main_lost"]).load(b4pdir + "/lost.wav");


				((hssNET.Channel1)htControls["__main_lostchannel"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(((hssNET.Sound)htControls["__main_lost"]).Value()));

				// The lost sound is awaited with DoEvents so a key can still arrive and stop it.
				while(((hssNET.Channel1)htControls["__main_lostchannel"]).Playing.ToString().ToLower(cul)=="true") {
					Application.DoEvents();
				}
				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_game_over");return("");
			}
		}
		/// <summary>
		/// Answer to the play-again question, called from __io_mykey. The lost sound is stopped if
		/// still playing and its objects disposed. "y" plays playagain.wav and starts over; "n"
		/// plays clap.wav with a 2-second pause when a game was won, then later.wav; any other key
		/// except "" and "0" asks again. Only lower-case answers are recognised.
		/// </summary>
		private string __main_again(string var__main_a) {
			try {
				// The null test comes first because a second call after disposal finds no
				// lostchannel entry.
				if(htControls["__main_lostchannel"]!=null && ((hssNET.Channel1)htControls["__main_lostchannel"]).Playing.ToString().ToLower(cul)=="true") {
					((hssNET.Channel1)htControls["__main_lostchannel"]).StopChannel();
				}
				if(htControls["__main_lost"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(((hssNET.Sound)htControls["__main_lost"]));
					((IDisposable)(hssNET.Sound)htControls["__main_lost"]).Dispose();
					htControls.Remove("__main_lost");
				}
				if(((hssNET.Channel1)htControls["__main_lostchannel"]!=null) && ((hssNET.Channel1)htControls["__main_lostchannel"] is IDisposable)) {
					CEnhancedObject.htShemotAzamim.Remove(((hssNET.Channel1)htControls["__main_lostchannel"]));
					((IDisposable)(hssNET.Channel1)htControls["__main_lostchannel"]).Dispose();
					htControls.Remove("__main_lostchannel");
				}

				// The playagain sound and channel are created, awaited and disposed within this
				// branch, so repeated answers start from fresh objects.
				if(LCompareEqual(var__main_a,"y")) {
					if(htControls["__main_playagain"]!=null) {
						CEnhancedObject.htShemotAzamim.Remove(htControls["__main_playagain"]);
					}
					htControls["__main_playagain"]=new hssNET.Sound();
					CEnhancedObject.htShemotAzamim[(hssNET.Sound)htControls["__main_playagain"]]="__main_playagain";
					CEnhancedObject.AddEventsForUnknownControls((hssNET.Sound)htControls["__main_playagain"],"__main_playagain");
					if(htControls["__main_pagain"]!=null) {
						CEnhancedObject.htShemotAzamim.Remove(htControls["__main_pagain"]);
					}
					htControls["__main_pagain"]=new hssNET.Channel1();
					CEnhancedObject.htShemotAzamim[(hssNET.Channel1)htControls["__main_pagain"]]="__main_pagain";
					CEnhancedObject.AddEventsForUnknownControls((hssNET.Channel1)htControls["__main_pagain"],"__main_pagain");
					((hssNET.Sound)htControls["__main_playagain"]).load(b4pdir + "/playagain.wav");
					((hssNET.Channel1)htControls["__main_pagain"]).Value=((hssNET.Speaker)htControls["__main_speaker"]).channel((int)((hssNET.Speaker)htControls["__main_speaker"]).playSound(((hssNET.Sound)htControls["__main_playagain"]).Value()));

					while(((hssNET.Channel1)htControls["__main_pagain"]).Playing.ToString().ToLower(cul)=="true") {
						Application.DoEvents();
					}
					if(htControls["__main_playagain"]!=null) {
						CEnhancedObject.htShemotAzamim.Remove(((hssNET.Sound)htControls["__main_playagain"]));
						((IDisposable)(hssNET.Sound)htControls["__main_playagain"]).Dispose();
						htControls.Remove("__main_playagain");
					}
					if(((hssNET.Channel1)htControls["__main_pagain"]!=null) && ((hssNET.Channel1)htControls["__main_pagain"] is IDisposable)) {
						CEnhancedObject.htShemotAzamim.Remove(((hssNET.Channel1)htControls["__main_pagain"]));
						((IDisposable)(hssNET.Channel1)htControls["__main_pagain"]).Dispose();
						htControls.Remove("__main_pagain");
					}

					__main_start_over();

					return "";

				} else if(LCompareEqual(var__main_a,"n")) {
					// win is set by __main_game_win2 and reset to "false" only in _globals, so
					// after one win the clap plays on every later n answer in this run.
					if(LCompareEqual(var__main_win,"true")) {
						Other.Sound(Path.Combine(b4pdir,"clap.wav"));

						Thread.Sleep(2000);

					}
					Other.Sound(Path.Combine(b4pdir,"later.wav"));

				} else if(!CompareEqual(var__main_a,"")) {
					// Asking again re-registers this handler and replays lost.wav.
					__main_bagain();

					return "";

				}
				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_again");return("");
			}
		}
		/// <summary>
		/// Re-registers the again handler before playing lost.wav through Other.Sound.
		/// </summary>
		private string __main_bagain() {
			try {
				__io_inputcharacter("again");
				Other.Sound(Path.Combine(b4pdir,"lost.wav"));
				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_bagain");return("");
			}
		}
		/// <summary>
		/// Runs from the io form's close handler, after the history log has been deleted.
		/// </summary>
		private string __main_closemainprogram() {
			try {
				Other.Sound(Path.Combine(b4pdir,"close.wav"));
				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_closemainprogram");return("");
			}
		}
		/// <summary>
		/// Win sequence: out, bonk and in three times through Other.Sound, each followed by an 800
		/// ms sleep (about 7.2 s of sleeping in all), then the answer prompt in __main_game_win2.
		/// </summary>
		private string __main_game_win() {
			try {
				if(((var__main_presses=="")?(0):(double.Parse(var__main_presses,cul)))>((var__main_presses=="")?(0):(double.Parse(var__main_presses,cul))) + ((var__main_errors=="")?(0):(double.Parse(var__main_errors,cul)))) {
					var__main_presses=(((var__main_presses=="")?(0):(double.Parse(var__main_presses,cul))) + ((var__main_errors=="")?(0):(double.Parse(var__main_errors,cul)))).ToString(cul);

				}
				Other.Sound(Path.Combine(b4pdir,"out.wav"));
				Thread.Sleep(800);

				Other.Sound(Path.Combine(b4pdir,"bonk.wav"));
				Thread.Sleep(800);

				Other.Sound(Path.Combine(b4pdir,"in.wav"));
				Thread.Sleep(800);

				Other.Sound(Path.Combine(b4pdir,"out.wav"));
				Thread.Sleep(800);

				Other.Sound(Path.Combine(b4pdir,"bonk.wav"));
				Thread.Sleep(800);

				Other.Sound(Path.Combine(b4pdir,"in.wav"));
				Thread.Sleep(800);

				Other.Sound(Path.Combine(b4pdir,"out.wav"));
				Thread.Sleep(800);

				Other.Sound(Path.Combine(b4pdir,"bonk.wav"));
				Thread.Sleep(800);

				Other.Sound(Path.Combine(b4pdir,"in.wav"));
				Thread.Sleep(800);

				__main_game_win2();

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_game_win");return("");
			}
		}
		/// <summary>
		/// Marks the game as won, enables letters for the answer, registers again as the next key
		/// handler and plays win.wav.
		/// </summary>
		private string __main_game_win2() {
			try {
				var__main_win="true";

				var__io_letters="true";

				__io_inputcharacter("again");
				Other.Sound(Path.Combine(b4pdir,"win.wav"));
				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_main_game_win2");return("");
			}
		}

		//***** updater subs
		private string __updater_check() {
			string a="",c="";
			int check_error=0;
			try {
				// Re-entry restores a and c from localVars in the order the catch stored them,
				// then jumps to the label recorded in err_updater_check.
				if(err_updater_check>0) {
					c=(string)localVars[1];
					a=(string)localVars[0];
					if(err_updater_check==1) {
						err_updater_check=0;
						goto RETRY_1;
					}
					if(err_updater_check==2) {
						err_updater_check=0;
						goto RETRY_2;
					}
				}
				// Missing identity values end the program after the dialog: through the main
				// form's Close when there is one, otherwise through CloseProgram.
				if(LCompareEqual(var__updater_upd,"") || LCompareEqual(var__updater_myappname,"") || LCompareEqual(var__updater_myappexe,"") || LCompareEqual(var__updater_pversion,"")) {
					(System.Windows.Forms.MessageBox.Show("Please fill out variables upd, MyAppExe, MyAppName, and pversion.","",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) ).ToString();
					if(mainForm!=null) {
						mainForm.Close();
					} else {
						CloseProgram();
					}
					return "";
				}
				if(!(var__updater_onlycheck.ToLower(cul)=="true")) {
					check_error=1;
					if(htControls["__emailer_response"]!=null) {
						CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_response"]);
					}
					__emailer_response=new HTTP.WebResponse();
					htControls["__emailer_response"]=__emailer_response;
					CEnhancedObject.htShemotAzamim[__emailer_response]="__emailer_response";
					if(htControls["__emailer_request"]!=null) {
						CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_request"]);
					}
					__emailer_request=new HTTP.WebRequest("http://RenraDex.example/cgi-bin/anymessages.exw");
					htControls["__emailer_request"]=__emailer_request;
					CEnhancedObject.htShemotAzamim[__emailer_request]="__emailer_request";
					__emailer_response.Value=__emailer_request.GetResponse();
					a=__emailer_response.GetString();
					__emailer_response.Close();
					// The service's reply is shown as is unless it equals "none".
					if((!LCompareEqual(a,"none")).ToString().ToLower(cul)=="true") {
						(System.Windows.Forms.MessageBox.Show(a,"THIS IS A PUBLIC RENRADEX ANNOUNCEMENT.",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) ).ToString();
					}
				}
				// Also reached by re-entry after a failed announcement fetch. check_error is set
				// to 2 so that a failure from here on resumes at RETRY_2.
				RETRY_1:;
				check_error=2;
				if(htControls["__updater_files"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_files"]);
				}
				__updater_files=new FTP.FTP();
				htControls["__updater_files"]=__updater_files;
				CEnhancedObject.htShemotAzamim[__updater_files]="__updater_files";
				__updater_files.Open("RenraDex.example","<update-ftp-user>","<update-ftp-password>");
				__updater_files.GetFile(var__updater_upd,Path.Combine(b4pdir,var__updater_upd));
				__updater_files.Close();
				// The version file is read whole as ASCII, and the reader is removed from
				// htStreams before the local copy is deleted.
				htStreams.Add("_updater_c",new CStreamReader(Path.Combine(b4pdir,var__updater_upd),System.Text.Encoding.ASCII));
				a=((StreamReader)htStreams["_updater_c"]).ReadToEnd();

				if(htStreams.Contains("_updater_c")) {
					((IStream)htStreams["_updater_c"]).Close();
					htStreams.Remove("_updater_c");
					System.GC.Collect();
				}
				File.Delete(Path.Combine(b4pdir,var__updater_upd));
				// Splitting on the character array {CR, LF} treats each as a separator. "A\nB"
				// gives two elements, but "A\r\nB" gives three, with an empty one in between; the
				// indexes used later refer to these elements.
				var__updater_versioninfo=a.Split("\r\n".ToCharArray());
				// Any textual difference counts as a new version: "1.0" against "1.1", but also
				// "1.0" against "1.00".
				if((!CompareEqual(var__updater_pversion,var__updater_versioninfo[0])).ToString().ToLower(cul)=="true") {
					c=((int)System.Windows.Forms.MessageBox.Show(var__updater_myappname + " version " + var__updater_versioninfo[0] + " is now available! Would you like to read the changes and enhancements?","Updater",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) ).ToString(cul);

					// The dialog result is compared through its integer value as text. Yes shows
					// the features first, and closing that form runs __updater_features_close,
					// which prompts for the download; No goes straight to the download prompt.
					if(LCompareEqual(c,((int)DialogResult.Yes).ToString(cul))) {
						__updater_showfeatures();
					} else {
						__updater_getdown();
					}
					return "true";
				}
				// Reached after a failed version download, or by falling through when the versions
				// match; both return "false".
				RETRY_2:;
				return "false";
			} catch(System.Exception exx) {
				if(check_error>0) {
					lastError=exx;
					err_updater_check=check_error;
					localVars=new object[]{a,c};
					return __updater_check();
				}
				ShowError(exx,"_updater_check");return("");
			}
		}
		/// <summary>
		/// Shows element 3 of the version data in the features form; the form's close sub,
		/// __updater_features_close, leads to the download prompt.
		/// </summary>
		private string __updater_showfeatures() {
			try {
				__updater_updates.Text=var__updater_versioninfo[3];

				__updater_features.show();

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_updater_showfeatures");return("");
			}
		}
		/// <summary>
		/// Downloads and installs the update after confirmation. The remote file named by element 1
		/// is fetched to the path in element 2, and a name ending in "zip" is unzipped into that
		/// path's folder. On success the program schedules itself to start again in 5 seconds and
		/// closes. A failed download offers Retry or Cancel; a failed unzip deletes the file and
		/// reports it through __emailer_softwaremessage.
		/// </summary>
		private string __updater_getdown() {
			string a="";
			int check_error=0;
			try {
				if(err_updater_getdown>0) {
					a=(string)localVars[0];
					if(err_updater_getdown==1) {
						err_updater_getdown=0;
						goto RETRY_1;
					}
					if(err_updater_getdown==2) {
						err_updater_getdown=0;
						goto RETRY_2;
					}
					if(err_updater_getdown==3) {
						err_updater_getdown=0;
						goto RETRY_3;
					}
				}
				a=((int)System.Windows.Forms.MessageBox.Show("Want to download and install this update?","Downloader",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) ).ToString(cul);

				if(LCompareEqual(a,((int)DialogResult.No).ToString(cul))) {
					return "";
				}
				// check_error 1 covers the FTP download, so a failure resumes at RETRY_1.
				check_error=1;
				// Target of the Retry jump below. On that re-entered call check_error is still 0,
				// so a second download failure goes to ShowError rather than another retry prompt.
				DOWNLOAD:;
				__updater_files.Open("RenraDex.example","<update-ftp-user>","<update-ftp-password>");
				// Uses the FTP object created by __updater_check, so this runs only after a check
				// has set __updater_files.
				__updater_files.GetFile(var__updater_versioninfo[1],var__updater_versioninfo[2]);
				__updater_files.Close();
				//**** check if zip file has been downloaded
				if(Other.SubString(var__updater_versioninfo[1],var__updater_versioninfo[1].Length-3,3)=="zip") {
					check_error=2;
					if(htControls["__updater_dzip"]!=null) {
						CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_dzip"]);
					}
					__updater_dzip=new dzZipLib.dzZipLib();
					htControls["__updater_dzip"]=__updater_dzip;
					CEnhancedObject.htShemotAzamim[__updater_dzip]="__updater_dzip";
					// The archive is extracted into the folder part of element 2, as returned by
					// __updater_pathonly; an exception here resumes at RETRY_2.
					__updater_dzip.UnZipFiles(__updater_pathonly(var__updater_versioninfo[2]),var__updater_versioninfo[2]);
				}
				(System.Windows.Forms.MessageBox.Show("The update was installed successfully. To finish the update, the program must be restarted.","Update!",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) ).ToString();

				if(htControls["__updater_hw"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_hw"]);
				}
				__updater_hw=new System.Hardware();
				htControls["__updater_hw"]=__updater_hw;
				CEnhancedObject.htShemotAzamim[__updater_hw]="__updater_hw";
				// Schedules the executable recorded at start-up to run 5 seconds from now, then
				// closes this instance.
				System.Hardware.RunAppAtTime(var__updater_myappexe,new DateTime(DateTime.Now.Ticks).AddHours(0).AddMinutes(0).AddSeconds(5).Ticks);
				if(mainForm!=null) {
					mainForm.Close();
				} else {
					CloseProgram();
				}
				return "";
				// Failed download: Retry jumps back to DOWNLOAD; Cancel tells the user and
				// disposes any zip helper.
				RETRY_1:;
				a=((int)System.Windows.Forms.MessageBox.Show("Please make sure you are connected to the Internet, and then try again.","Cannot download files",MessageBoxButtons.RetryCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) ).ToString(cul);

				if(LCompareEqual(a,((int)DialogResult.Retry).ToString(cul))) {

					goto DOWNLOAD;

				}
				(System.Windows.Forms.MessageBox.Show("The uppdate wasn't installed. It will try again when you restart the program.","Error",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) ).ToString();

				// Setting check_error to 3 makes a failure while disposing resume at RETRY_3,
				// which just returns.
				check_error=3;
				if(__updater_dzip!=null && __updater_dzip is IDisposable) {
					CEnhancedObject.htShemotAzamim.Remove(__updater_dzip);
					((IDisposable)__updater_dzip).Dispose();
					htControls.Remove("__updater_dzip");
				}
				RETRY_3:;
				return "";
				// Failed unzip: the local file under b4pdir is deleted and a report sent.
				// Path.Combine returns element 2 unchanged when it is already a rooted path.
				RETRY_2:;
				//********now to delete the zip
				File.Delete(Path.Combine(b4pdir,var__updater_versioninfo[2]));
				//********reporting the unscessful or corrupted download
				__emailer_softwaremessage(var__updater_versioninfo[1] + " is reported as corrupted.");
				(System.Windows.Forms.MessageBox.Show("The file that was downloaded is corrupted and has been reported to RenraDex. The program will continue after you push OK.","Update Unsuccessful",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) ).ToString();

				return "";
			} catch(System.Exception exx) {
				if(check_error>0) {
					lastError=exx;
					err_updater_getdown=check_error;
					localVars=new object[]{a};
					return __updater_getdown();
				}
				ShowError(exx,"_updater_getdown");return("");
			}
		}
		/// <summary>
		/// Closing the features form, by any means, continues to the download prompt.
		/// </summary>
		private string __updater_features_close() {
			try {
				__updater_getdown();
				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_updater_features_close");return("");
			}
		}
		/// <summary>
		/// Closing here also runs the features form's close sub, so the download prompt follows.
		/// </summary>
		private string __updater_closefeatures_click() {
			try {
				__updater_features.close();
				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_updater_closefeatures_click");return("");
			}
		}
		/// <summary>
		/// Returns the folder part of a backslash-separated path by scanning back from the last
		/// character to the nearest backslash and taking the text before it; "\Apps\Game\g.zip"
		/// gives "\Apps\Game". With no backslash the index falls below 0 and the indexing throws,
		/// so ShowError is shown and "" returned.
		/// </summary>
		private string __updater_pathonly(string var__updater_f) {
			string a="";
			try {
				a=(var__updater_f.Length - 1d).ToString(cul);
				// Example: for "\A\b.zip" the scan starts at index 7 and stops at index 2, the
				// second backslash.
				while(!(var__updater_f[(int)((a=="")?(0):(double.Parse(a,cul)))].ToString()=="\\")) {
					a=(((a=="")?(0):(double.Parse(a,cul))) - 1).ToString(cul);
				}

				// The index of the backslash is passed as the length, so the backslash itself is
				// not included.
				return Other.SubString(var__updater_f,0,(int)((a=="")?(0):(double.Parse(a,cul))));
			} catch(System.Exception exx) {
				ShowError(exx,"_updater_pathonly");return("");
			}
		}
		/// <summary>
		/// Keeps focus inside the feature text box whenever the features form gains focus.
		/// </summary>
		private string __updater_featurese_gotfocus() {
			try {
				__updater_updates.Focus();
				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_updater_featurese_gotfocus");return("");
			}
		}
		private string __updater_updates_keypress(string var__updater_key) {
			try {
				//'************** so that the user cannot make any changes
				__updater_updates.handled=true;

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_updater_updates_keypress");return("");
			}
		}
		/// <summary>
		/// Queries the announcement service. A reply other than "none" is shown and "true"
		/// returned; "none" or a failed request returns "false", the failure through the re-entry
		/// jump to RETRY_1.
		/// </summary>
		private string __updater_anyannouncements() {
			string a="";
			int check_error=0;
			try {
				if(err_updater_anyannouncements>0) {
					a=(string)localVars[0];
					if(err_updater_anyannouncements==1) {
						err_updater_anyannouncements=0;
						goto RETRY_1;
					}
				}
				check_error=1;
				if(htControls["__emailer_response"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_response"]);
				}
				__emailer_response=new HTTP.WebResponse();
				htControls["__emailer_response"]=__emailer_response;
				CEnhancedObject.htShemotAzamim[__emailer_response]="__emailer_response";
				if(htControls["__emailer_request"]!=null) {
					CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_request"]);
				}
				__emailer_request=new HTTP.WebRequest("http://RenraDex.example/cgi-bin/anymessages.exw");
				htControls["__emailer_request"]=__emailer_request;
				CEnhancedObject.htShemotAzamim[__emailer_request]="__emailer_request";
				__emailer_response.Value=__emailer_request.GetResponse();
				a=__emailer_response.GetString();
				__emailer_response.Close();
				if((!LCompareEqual(a,"none")).ToString().ToLower(cul)=="true") {
					(System.Windows.Forms.MessageBox.Show(a,"THIS IS A PUBLIC RENRADEX ANNOUNCEMENT.",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) ).ToString();
					return "true";
				}
				RETRY_1:;
				return "false";
			} catch(System.Exception exx) {
				if(check_error>0) {
					lastError=exx;
					err_updater_anyannouncements=check_error;
					localVars=new object[]{a};
					return __updater_anyannouncements();
				}
				ShowError(exx,"_updater_anyannouncements");return("");
			}
		}

		//***** io subs
		private string __io_inputline(string var__io_c) {
			try {
				((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__io_go"]).Enabled=bool.Parse("false".ToLower(cul));

				var__io_input="true";

				var__io_cls=var__io_c;

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_io_inputline");return("");
			}
		}
		/// <summary>
		/// Requests one key: sets k to "2" so the next accepted key is passed straight to
		/// main.&lt;name&gt; as its argument. Stopping the go timer keeps a scheduled print
		/// callback from firing while waiting.
		/// </summary>
		private string __io_inputcharacter(string var__io_c) {
			try {
				((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__io_go"]).Enabled=bool.Parse("false".ToLower(cul));

				var__io_k="2";

				var__io_input="true";

				var__io_cls=var__io_c;

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_io_inputcharacter");return("");
			}
		}
		/// <summary>
		/// Key filter and dispatcher for the io text boxes. While no handler is pending, every key
		/// is swallowed. Otherwise keys other than Enter must pass the digit, punctuation, letter
		/// and control-character filters, and then k decides: "0" begins a line, "1" collects it
		/// until Enter, and "2" delivers a single key. The handler runs inside this key event, so a
		/// handler that waits with DoEvents can receive further keys before this call returns.
		/// </summary>
		private string __io_mykey(string var__io_key) {
			try {
				if(!(var__io_input.ToLower(cul)=="true")) {
					((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).handled=true;

					return "";

				}
				// Backspace (code 8) during line entry returns without setting handled, so the
				// text box deletes normally.
				if(((int)(var__io_key[0])).ToString()=="8" && LCompareEqual(var__io_k,"1")) {
					return "";
				}
				// Enter (code 13) skips all filters so it can always finish a line.
				if(!(((int)(var__io_key[0])).ToString()=="13")) {
					if(!(var__io_numbers.ToLower(cul)=="true")) {
						if(char.IsDigit(var__io_key[0]).ToString().ToLower(cul)=="true") {
							// With numbers off, a digit gets through only when cPPC is "false" and
							// seing is above 0; seing starts at "0".
							if(!((!(cPPC.ToLower(cul)=="true")).ToString().ToLower(cul)=="true") || !(((var__io_seing=="")?(0):(double.Parse(var__io_seing,cul)))>(double)0)) {
								((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).handled=true;

								return "";
							}
						}
					}
					if(!(var__io_punctuation.ToLower(cul)=="true")) {
						if(char.IsPunctuation(var__io_key[0]).ToString().ToLower(cul)=="true") {
							((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).handled=true;

							return "";
						}
					}
					if(!(var__io_letters.ToLower(cul)=="true")) {
						if(char.IsLetter(var__io_key[0]).ToString().ToLower(cul)=="true") {
							((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).handled=true;

							return "";
						}
					}
					// "Control characters" here means anything that is not a letter, digit or
					// punctuation, which includes the space.
					if(!(var__io_controlchars.ToLower(cul)=="true")) {
						if((!(char.IsLetter(var__io_key[0]).ToString().ToLower(cul)=="true") && !(char.IsDigit(var__io_key[0]).ToString().ToLower(cul)=="true") && !(char.IsPunctuation(var__io_key[0]).ToString().ToLower(cul)=="true")).ToString().ToLower(cul)=="true") {
							((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).handled=true;

							return "";
						}
					}
				}
				// Start of a line: the box is cleared and k moves to "1". Enter or space is
				// swallowed; any other key is left unhandled, so it becomes the first character
				// typed into the cleared box.
				if(LCompareEqual(var__io_k,"0")) {
					if(((int)(var__io_key[0])).ToString()=="13" || LCompareEqual(var__io_key," ")) {
						((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).handled=true;
					}
					var__io_k="1";

					((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).Text="";

					return "";
				}
				if(LCompareEqual(var__io_k,"1")) {
					// Enter ends the line: input closes, k returns to "0", the text is appended to
					// displayed.txt, and main.<cls> is called with it.
					if(((int)(var__io_key[0])).ToString()=="13") {
						var__io_input="false";

						var__io_k="0";

						htStreams.Add("_io_c",new CStreamWriter(Path.Combine(b4pdir,"displayed.txt"),true,System.Text.Encoding.ASCII));
						((StreamWriter)htStreams["_io_c"]).WriteLine(((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).Text);

						if(htStreams.Contains("_io_c")) {
							((IStream)htStreams["_io_c"]).Close();
							htStreams.Remove("_io_c");
							System.GC.Collect();
						}
						((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).handled=true;
						((del1)htSubs["_"+Other.FixRuntimeControlName("main." + var__io_cls,"io").ToLower(cul)])(((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).Text);

						return "";

					}
					return "";
				}
				if(LCompareEqual(var__io_k,"2")) {
					// When speech and spch are both "true", the first key after the prompt is
					// swallowed and spch cleared, so the second key is the one delivered.
					if((var__io_speech.ToLower(cul)=="true" && var__io_spch.ToLower(cul)=="true")) {
						((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).handled=true;

						var__io_spch="false";

						return "";
					}
					// Single key accepted: k goes back to "0" and input is closed before dispatch,
					// so a handler that wants more input must register again.
					var__io_k="0";

					var__io_input="false";

					((Dbasic.EnhancedControls.CEnhancedTextBox)htControls[sender]).handled=true;

					// Re-arms the swallow-first-key behaviour for the next prompt when speech is
					// on.
					if(var__io_speech.ToLower(cul)=="true") {
						var__io_spch="true";

					}
					// After __io_donereading, cls is "NextSub" and the lookup has no "main."
					// prefix, so the key goes to the io nextsub handler with no argument.
					if(var__io_dr.ToLower(cul)=="true") {
						((del0)htSubs["_"+Other.FixRuntimeControlName(var__io_cls,"io").ToLower(cul)])();

						return "";
					}
					// Logs the key with its character code, such as "a = 97", before calling
					// main.<cls>(key).
					htStreams.Add("_io_c",new CStreamWriter(Path.Combine(b4pdir,"displayed.txt"),true,System.Text.Encoding.ASCII));
					((StreamWriter)htStreams["_io_c"]).WriteLine(var__io_key + " = " + ((int)(var__io_key[0])).ToString());

					if(htStreams.Contains("_io_c")) {
						((IStream)htStreams["_io_c"]).Close();
						htStreams.Remove("_io_c");
						System.GC.Collect();
					}
					((del1)htSubs["_"+Other.FixRuntimeControlName("main." + var__io_cls,"io").ToLower(cul)])(var__io_key);

					return "";
				}
				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_io_mykey");return("");
			}
		}
		/// <summary>
		/// Sets the io form's title to t and shows it. On the device, when the marker file f is
		/// absent from b4pdir, it creates the file empty and shows the update reminder, so the
		/// reminder appears once per marker file.
		/// </summary>
		private string __io_show(string var__io_t,string var__io_f) {
			try {
				((Dbasic.EnhancedControls.CEnhancedForm)htControls["__io_form1"]).Text=var__io_t;
				((Dbasic.EnhancedControls.CEnhancedForm)htControls["__io_form1"]).show();

				//****** no informative messages if on the notepad
				if(cPPC.ToLower(cul)=="true") {
					// The marker is written through a writer that is closed at once, leaving an
					// empty file whose existence is the only record.
					if(!(File.Exists(Path.Combine(b4pdir,var__io_f)).ToString().ToLower(cul)=="true")) {
						htStreams.Add("_io_c",new CStreamWriter(Path.Combine(b4pdir,var__io_f),false,System.Text.Encoding.UTF8));

						if(htStreams.Contains("_io_c")) {
							((IStream)htStreams["_io_c"]).Close();
							htStreams.Remove("_io_c");
							System.GC.Collect();
						}
						(System.Windows.Forms.MessageBox.Show("Remember, the easiest way to keep all Blind Raldenex titles up-to-date is to connect your unit to the Internet before running the program. There is also a " + '"' + "Check for Updates" + '"' + " option in the Program Options menu.","Reminder",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) ).ToString();
					}
				}
				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_io_show");return("");
			}
		}
		/// <summary>
		/// Prints c and schedules main.&lt;cc&gt; i seconds later. The text is always appended to
		/// displayed.txt. On the device it goes into whichever io text box is not current,
		/// alternating between "first" and "second", and the go timer is started with i × 1000 ms
		/// ("2.5" gives 2500). Elsewhere the text is only kept in lastext, the first box is focused
		/// and the timer is not started.
		/// </summary>
		private string __io_printandtime(string var__io_c,string var__io_i,string var__io_cc) {
			try {
				htStreams.Add("_io_d",new CStreamWriter(Path.Combine(b4pdir,"displayed.txt"),true,System.Text.Encoding.ASCII));
				((StreamWriter)htStreams["_io_d"]).WriteLine(var__io_c);

				if(htStreams.Contains("_io_d")) {
					((IStream)htStreams["_io_d"]).Close();
					htStreams.Remove("_io_d");
					System.GC.Collect();
				}
				if(!(cPPC.ToLower(cul)=="true")) {
					var__io_lastext=var__io_c;

				}
				if(cPPC.ToLower(cul)=="true") {
					((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__io_go"]).Interval=(int)(((var__io_i=="")?(0):(double.Parse(var__io_i,cul))) * 1000);
					// first being enabled means it is current, so the text goes to second, which
					// becomes enabled and visible; first is disabled but not hidden.
					if(((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Enabled.ToString().ToLower(cul)=="true") {
						((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Enabled=bool.Parse("true".ToLower(cul));

						((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Visible=bool.Parse("true".ToLower(cul));

						((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Enabled=bool.Parse("false".ToLower(cul));

						((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Text=var__io_c;

						((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Focus();

						var__io_cls1=var__io_cc;

						((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__io_go"]).Enabled=bool.Parse("true".ToLower(cul));

						return "";

					}
				}
				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Enabled=bool.Parse("true".ToLower(cul));

				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Visible=bool.Parse("true".ToLower(cul));

				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Visible=bool.Parse("false".ToLower(cul));

				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Enabled=bool.Parse("false".ToLower(cul));

				// Falling through here makes first current again and hides second; only on the
				// device does first receive the text.
				if(cPPC.ToLower(cul)=="true") {
					((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Text=var__io_c;

				}
				// cls1 is set on both platforms, but the timer that would run it is enabled only
				// on the device.
				var__io_cls1=var__io_cc;

				if(cPPC.ToLower(cul)=="true") {
					((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__io_go"]).Enabled=bool.Parse("true".ToLower(cul));

				}
				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Focus();

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_io_printandtime");return("");
			}
		}
		/// <summary>
		/// One-shot callback: the timer disables itself before calling main.&lt;cls1&gt;; an empty
		/// cls1 runs nothing.
		/// </summary>
		private string __io_go_tick() {
			try {
				((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__io_go"]).Enabled=bool.Parse("false".ToLower(cul));
				if(LCompareEqual(var__io_cls1,"")) {
					return "";
				}
				((del0)htSubs["_"+Other.FixRuntimeControlName("main." + var__io_cls1,"io").ToLower(cul)])();

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_io_go_tick");return("");
			}
		}
		/// <summary>
		/// Same alternation and logging as __io_printandtime, without scheduling a follow-up sub.
		/// </summary>
		private string __io_printwithnotime(string var__io_c) {
			try {
				htStreams.Add("_io_d",new CStreamWriter(Path.Combine(b4pdir,"displayed.txt"),true,System.Text.Encoding.ASCII));
				((StreamWriter)htStreams["_io_d"]).WriteLine(var__io_c);

				if(htStreams.Contains("_io_d")) {
					((IStream)htStreams["_io_d"]).Close();
					htStreams.Remove("_io_d");
					System.GC.Collect();
				}
				if(!(cPPC.ToLower(cul)=="true")) {
					var__io_lastext=var__io_c;

				}
				if(cPPC.ToLower(cul)=="true") {
					if(((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Enabled.ToString().ToLower(cul)=="true") {
						((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Enabled=bool.Parse("true".ToLower(cul));

						((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Visible=bool.Parse("true".ToLower(cul));

						((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Enabled=bool.Parse("false".ToLower(cul));

						((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Text=var__io_c;

						((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Focus();

						return "";

					}
				}
				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Enabled=bool.Parse("true".ToLower(cul));

				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Visible=bool.Parse("true".ToLower(cul));

				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Visible=bool.Parse("false".ToLower(cul));

				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Enabled=bool.Parse("false".ToLower(cul));

				if(cPPC.ToLower(cul)=="true") {
					((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Text=var__io_c;

				}
				((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Focus();

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_io_printwithnotime");return("");
			}
		}
		/// <summary>
		/// Passes focus from the io form to whichever text box is enabled, checking first before
		/// second.
		/// </summary>
		private string __io_thisform_gotfocus() {
			try {
				if(((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Enabled.ToString().ToLower(cul)=="true") {
					((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_first"]).Focus();

				} else {
					((Dbasic.EnhancedControls.CEnhancedTextBox)htControls["__io_second"]).Focus();

				}
				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_io_thisform_gotfocus");return("");
			}
		}
		/// <summary>
		/// Close menu: closes the main form when there is one, otherwise tears down through
		/// CloseProgram.
		/// </summary>
		private string __io_closeprogram_click() {
			try {
				if(mainForm!=null) {
					mainForm.Close();
				} else {
					CloseProgram();
				}
				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_io_closeprogram_click");return("");
			}
		}
		/// <summary>
		/// Shows status text t on the io labels, choosing between label1 and label2 by label1's
		/// MyEnabled flag, and logs it to displayed.txt. Unless i is "0" or c is empty, it also
		/// runs main.&lt;c&gt; after i seconds through the go timer.
		/// </summary>
		private string __io_displaystatus(string var__io_t,string var__io_i,string var__io_c) {
			try {
				htStreams.Add("_io_c",new CStreamWriter(Path.Combine(b4pdir,"displayed.txt"),true,System.Text.Encoding.ASCII));
				((StreamWriter)htStreams["_io_c"]).WriteLine(var__io_t);

				if(htStreams.Contains("_io_c")) {
					((IStream)htStreams["_io_c"]).Close();
					htStreams.Remove("_io_c");
					System.GC.Collect();
				}
				if(((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).MyEnabled.ToString().ToLower(cul)=="true") {
					((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).MyEnabled=bool.Parse("true".ToLower(cul));
					((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).Refresh();

					((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).Visible=bool.Parse("true".ToLower(cul));

					((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).Text=var__io_t;

					((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).Visible=bool.Parse("false".ToLower(cul));

					((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).MyEnabled=bool.Parse("true".ToLower(cul));
					((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).Refresh();

					((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).Focus();

					// An interval of "0" or an empty callback name leaves the go timer untouched.
					if(LCompareEqual(var__io_i,"0") || LCompareEqual(var__io_c,"")) {
						return "";
					}
					((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__io_go"]).Interval=(int)(((var__io_i=="")?(0):(double.Parse(var__io_i,cul))) * 1000);

					var__io_cls1=var__io_c;

					((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__io_go"]).Enabled=bool.Parse("true".ToLower(cul));

					return "";

				}
				((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).MyEnabled=bool.Parse("true".ToLower(cul));
				((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).Refresh();

				((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).Visible=bool.Parse("true".ToLower(cul));

				((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).Text=var__io_t;

				((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).Visible=bool.Parse("false".ToLower(cul));

				((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).MyEnabled=bool.Parse("false".ToLower(cul));
				((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label2"]).Refresh();

				((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__io_label1"]).Focus();

				// Same rule on the label1 path: no timer when i is "0" or c is empty.
				if(LCompareEqual(var__io_i,"0") || LCompareEqual(var__io_c,"")) {
					return "";
				}
				var__io_cls1=var__io_c;

				((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__io_go"]).Interval=(int)(((var__io_i=="")?(0):(double.Parse(var__io_i,cul))) * 1000);

				((Dbasic.EnhancedControls.CEnhancedTimer)htControls["__io_go"]).Enabled=bool.Parse("true".ToLower(cul));

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_io_displaystatus");return("");
			}
		}
		/// <summary>
		/// Asks the speech question in a Yes/No box with an empty message; No turns speech off.
		/// </summary>
		private string __io_wantspeech() {
			try {
				if(((int)System.Windows.Forms.MessageBox.Show("","speech",MessageBoxButtons.YesNo,MessageBoxIcon.None,MessageBoxDefaultButton.Button1) ).ToString(cul)==((int)DialogResult.No).ToString(cul)) {
					var__io_speech="false";

				}
				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_io_wantspeech");return("");
			}
		}
		/// <summary>
		/// Pauses until the user presses any key, then continues at main.&lt;c&gt;. Control
		/// characters are allowed for that key, with the old setting saved in ls; spch is cleared
		/// so that key is not swallowed; and dr routes it to the io nextsub handler.
		/// </summary>
		private string __io_donereading(string var__io_c) {
			try {
				var__io_ls=var__io_controlchars;

				var__io_controlchars="true";

				var__io_spch="false";

				// Nothing reads lastsub or dr until the next key arrives, so setting them after
				// this call is enough.
				__io_inputcharacter("NextSub");

				var__io_lastsub=var__io_c;

				var__io_dr="true";

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_io_donereading");return("");
			}
		}
		/// <summary>
		/// Undoes __io_donereading: clears dr, restores the control-character filter, and calls
		/// main.&lt;lastsub&gt; with no argument.
		/// </summary>
		private string __io_nextsub() {
			try {
				var__io_dr="false";

				var__io_controlchars=var__io_ls;

				((del0)htSubs["_"+Other.FixRuntimeControlName("main." + var__io_lastsub,"io").ToLower(cul)])();

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_io_nextsub");return("");
			}
		}
		/// <summary>
		/// Deletes the history log when the io form closes, then runs the closing sound.
		/// </summary>
		private string __io_form1_close() {
			try {
				File.Delete(Path.Combine(b4pdir,"displayed.txt"));

				__main_closemainprogram();

				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_io_form1_close");return("");
			}
		}
		/// <summary>
		/// Sets onlycheck so the announcement fetch is skipped, then runs the update check. Any
		/// result other than "true", including a failed download or "" after an error, produces the
		/// no-updates message.
		/// </summary>
		private string __io_checkforupdates_click() {
			try {
				var__updater_onlycheck="true";

				if((!(__updater_check().ToLower(cul)=="true")).ToString().ToLower(cul)=="true") {

					(System.Windows.Forms.MessageBox.Show("There are no updates available for this program.","Update Request",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) ).ToString();
				}
				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_io_checkforupdates_click");return("");
			}
		}
		private string __io_sendmessage_click() {
			try {
				__emailer_writemessage();
				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_io_sendmessage_click");return("");
			}
		}
		/// <summary>
		/// Shows the no-announcements message whenever the check does not return "true", which
		/// includes a failed request.
		/// </summary>
		private string __io_checkforannouncements_click() {
			try {
				if((!(__updater_anyannouncements().ToLower(cul)=="true")).ToString().ToLower(cul)=="true") {

					(System.Windows.Forms.MessageBox.Show("There are no new important announcements at this time.","Check for Announcements",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) ).ToString();
				}
				return "";
			} catch(System.Exception exx) {
				ShowError(exx,"_io_checkforannouncements_click");return("");
			}
		}
		/// <summary>
		/// Registers every sub under its literal key and builds the design-time controls of the
		/// emailer and updater forms. Hashtable.Add throws on a duplicate key, so this runs only
		/// once per instance, before _globals.
		/// </summary>
		private void initialize() {
			htSubs.Add("__io_checkforannouncements_click",new del0(__io_checkforannouncements_click));
			htSubs.Add("__io_sendmessage_click",new del0(__io_sendmessage_click));
			htSubs.Add("__io_checkforupdates_click",new del0(__io_checkforupdates_click));
			htSubs.Add("__io_form1_close",new del0(__io_form1_close));
			htSubs.Add("__io_nextsub",new del0(__io_nextsub));
			htSubs.Add("__io_donereading",new del1(__io_donereading));
			htSubs.Add("__io_wantspeech",new del0(__io_wantspeech));
			htSubs.Add("__io_displaystatus",new del3(__io_displaystatus));
			htSubs.Add("__io_closeprogram_click",new del0(__io_closeprogram_click));
			htSubs.Add("__io_thisform_gotfocus",new del0(__io_thisform_gotfocus));
			htSubs.Add("__io_printwithnotime",new del1(__io_printwithnotime));
			htSubs.Add("__io_go_tick",new del0(__io_go_tick));
			htSubs.Add("__io_printandtime",new del3(__io_printandtime));
			htSubs.Add("__io_show",new del2(__io_show));
			htSubs.Add("__io_mykey",new del1(__io_mykey));
			htSubs.Add("__io_inputcharacter",new del1(__io_inputcharacter));
			htSubs.Add("__io_inputline",new del1(__io_inputline));
			htSubs.Add("__updater_anyannouncements",new del0(__updater_anyannouncements));
			htSubs.Add("__updater_updates_keypress",new del1(__updater_updates_keypress));
			htSubs.Add("__updater_featurese_gotfocus",new del0(__updater_featurese_gotfocus));
			htSubs.Add("__updater_closefeatures_click",new del0(__updater_closefeatures_click));
			htSubs.Add("__updater_pathonly",new del1(__updater_pathonly));
			htSubs.Add("__updater_features_close",new del0(__updater_features_close));
			htSubs.Add("__updater_getdown",new del0(__updater_getdown));
			htSubs.Add("__updater_showfeatures",new del0(__updater_showfeatures));
			htSubs.Add("__updater_check",new del0(__updater_check));
			htSubs.Add("__main_game_win2",new del0(__main_game_win2));
			htSubs.Add("__main_game_win",new del0(__main_game_win));
			htSubs.Add("__main_closemainprogram",new del0(__main_closemainprogram));
			htSubs.Add("__main_bagain",new del0(__main_bagain));
			htSubs.Add("__main_again",new del1(__main_again));
			htSubs.Add("__main_game_over",new del0(__main_game_over));
			htSubs.Add("__main_missed",new del0(__main_missed));
			htSubs.Add("__main_five",new del0(__main_five));
			htSubs.Add("__main_four",new del0(__main_four));
			htSubs.Add("__main_three",new del0(__main_three));
			htSubs.Add("__main_two",new del0(__main_two));
			htSubs.Add("__main_got_me",new del0(__main_got_me));
			htSubs.Add("__main_key_check",new del1(__main_key_check));
			htSubs.Add("__main_game_begin",new del0(__main_game_begin));
			htSubs.Add("__main_start_over",new del0(__main_start_over));
			htSubs.Add("__main_prestart",new del1(__main_prestart));
			htSubs.Add("__main_directions",new del0(__main_directions));
			htSubs.Add("__main_direcagain",new del0(__main_direcagain));
			htSubs.Add("__main_directionsyesno",new del1(__main_directionsyesno));
			htSubs.Add("__main_intro2",new del0(__main_intro2));
			htSubs.Add("__main_intro",new del0(__main_intro));
			htSubs.Add("__main_wack_tick",new del0(__main_wack_tick));
			htSubs.Add("__main_app_start",new del0(__main_app_start));
			htSubs.Add("__emailer_textbox2_keypress",new del1(__emailer_textbox2_keypress));
			htSubs.Add("__emailer_textbox1_keypress",new del1(__emailer_textbox1_keypress));
			htSubs.Add("__emailer_emailere_gotfocus",new del0(__emailer_emailere_gotfocus));
			htSubs.Add("__emailer_encode",new del1(__emailer_encode));
			htSubs.Add("__emailer_softwaremessage",new del1(__emailer_softwaremessage));
			htSubs.Add("__emailer_sendthemessage_click",new del0(__emailer_sendthemessage_click));
			htSubs.Add("__emailer_cancelmessage_click",new del0(__emailer_cancelmessage_click));
			htSubs.Add("__emailer_form1_close",new del0(__emailer_form1_close));
			htSubs.Add("__emailer_writemessage",new del0(__emailer_writemessage));
			//******** set up form "emailer_form1"
			{
				// Design-time emailer form; _globals later resizes and repositions its text boxes,
				// overwriting the 75-wide placeholders set here.
				__emailer_form1=new Dbasic.EnhancedControls.CEnhancedForm(this);
				__emailer_form1.name="__emailer_form1";
				__emailer_form1.Text="Form1";
				__emailer_form1.BackColor=System.Drawing.Color.FromArgb(-2894893);
				// Paints the form's drawing surface with its background colour once, at creation.
				__emailer_form1.graphics.FillRectangle(new SolidBrush(__emailer_form1.BackColor),0,0,__emailer_form1.Width,__emailer_form1.Height);
				__emailer_form1.AddEvents();
				htControls.Add("__emailer_form1",__emailer_form1);
			}
			//******** set up text box "emailer_textbox2"
			{
				// The placeholder text and single-line mode are replaced by _globals, which clears
				// the text and makes both boxes multiline.
				__emailer_textbox2=new Dbasic.EnhancedControls.CEnhancedTextBox(this);
				__emailer_textbox2.name="__emailer_textbox2";
				__emailer_textbox2.Left=95;
				__emailer_textbox2.Top=95;
				__emailer_textbox2.Width=75;
				__emailer_textbox2.Text="TextBox2";
				__emailer_textbox2.BackColor=System.Drawing.Color.FromArgb(-1);
				__emailer_textbox2.ForeColor=System.Drawing.Color.FromArgb(-16777216);
				__emailer_textbox2.Enabled=true;
				__emailer_textbox2.Visible=true;
				__emailer_textbox2.Height=21;
				__emailer_textbox2.Font=new System.Drawing.Font(__emailer_textbox2.Font.Name,(float)9,__emailer_textbox2.Font.Style);
				__emailer_textbox2.multiline=false;
				__emailer_textbox2.AddEvents();
				__emailer_form1.Controls.Add(__emailer_textbox2);
				htControls.Add("__emailer_textbox2",__emailer_textbox2);
			}
			//******** set up text box "emailer_textbox1"
			{
				__emailer_textbox1=new Dbasic.EnhancedControls.CEnhancedTextBox(this);
				__emailer_textbox1.name="__emailer_textbox1";
				__emailer_textbox1.Left=95;
				__emailer_textbox1.Top=95;
				__emailer_textbox1.Width=75;
				__emailer_textbox1.Text="TextBox1";
				__emailer_textbox1.BackColor=System.Drawing.Color.FromArgb(-1);
				__emailer_textbox1.ForeColor=System.Drawing.Color.FromArgb(-16777216);
				__emailer_textbox1.Enabled=true;
				__emailer_textbox1.Visible=true;
				__emailer_textbox1.Height=21;
				__emailer_textbox1.Font=new System.Drawing.Font(__emailer_textbox1.Font.Name,(float)9,__emailer_textbox1.Font.Style);
				__emailer_textbox1.multiline=false;
				__emailer_textbox1.AddEvents();
				__emailer_form1.Controls.Add(__emailer_textbox1);
				htControls.Add("__emailer_textbox1",__emailer_textbox1);
			}
			//******* set up emailer main menu options
			{
				// Menu items are attached to the form through its htControls key, so the form must
				// be registered first.
				__emailer_cancelmessage=new Dbasic.EnhancedControls.CEnhancedMenu(this);
				__emailer_cancelmessage.name="__emailer_cancelmessage";
				__emailer_cancelmessage.Text="Cancel";
				__emailer_cancelmessage.Enabled=true;
				__emailer_cancelmessage.Checked=false;
				__emailer_cancelmessage.AddToObject("__emailer_form1");
				__emailer_cancelmessage.AddEvents();
				htControls.Add("__emailer_cancelmessage",__emailer_cancelmessage);
			}
			{
				__emailer_sendthemessage=new Dbasic.EnhancedControls.CEnhancedMenu(this);
				__emailer_sendthemessage.name="__emailer_sendthemessage";
				__emailer_sendthemessage.Text="Send";
				__emailer_sendthemessage.Enabled=true;
				__emailer_sendthemessage.Checked=false;
				__emailer_sendthemessage.AddToObject("__emailer_form1");
				__emailer_sendthemessage.AddEvents();
				htControls.Add("__emailer_sendthemessage",__emailer_sendthemessage);
			}
			//******** set up form "updater_features"
			{
				// Features form that shows the version notes; its close sub leads to the download
				// prompt.
				__updater_features=new Dbasic.EnhancedControls.CEnhancedForm(this);
				__updater_features.name="__updater_features";
				__updater_features.Text="Addendum";
				__updater_features.BackColor=System.Drawing.Color.FromArgb(-2894893);
				__updater_features.graphics.FillRectangle(new SolidBrush(__updater_features.BackColor),0,0,__updater_features.Width,__updater_features.Height);
				__updater_features.AddEvents();
				htControls.Add("__updater_features",__updater_features);
			}
			//******** set up text box "updater_updates"
			{
				__updater_updates=new Dbasic.EnhancedControls.CEnhancedTextBox(this);
				__updater_updates.name="__updater_updates";
				__updater_updates.Left=40;
				__updater_updates.Top=40;
				__updater_updates.Width=300;
				__updater_updates.Text="";
				__updater_updates.BackColor=System.Drawing.Color.FromArgb(-1);
				__updater_updates.ForeColor=System.Drawing.Color.FromArgb(-16777216);
				__updater_updates.Enabled=true;
				__updater_updates.Visible=true;
				__updater_updates.Height=21;
				__updater_updates.Font=new System.Drawing.Font(__updater_updates.Font.Name,(float)9,__updater_updates.Font.Style);
				// Multiline so that element 3 of the version data can span lines; its keypress
				// handler marks every key handled, so the text cannot be edited.
				__updater_updates.multiline=true;
				__updater_updates.AddEvents();
				__updater_features.Controls.Add(__updater_updates);
				htControls.Add("__updater_updates",__updater_updates);
			}
			//******* set up updater main menu options
			{
				// Menu item that closes the features form, which in turn leads to the download
				// prompt.
				__updater_closefeatures=new Dbasic.EnhancedControls.CEnhancedMenu(this);
				__updater_closefeatures.name="__updater_closefeatures";
				__updater_closefeatures.Text="Close Addendum";
				__updater_closefeatures.Enabled=true;
				__updater_closefeatures.Checked=false;
				__updater_closefeatures.AddToObject("__updater_features");
				__updater_closefeatures.AddEvents();
				htControls.Add("__updater_closefeatures",__updater_closefeatures);
			}
		}
	}
}
