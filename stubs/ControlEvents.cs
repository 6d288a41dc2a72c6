// Replacement for the ControlEvents library: raises GotFocus for a control, with itself as the sender.
// A form is never focused itself while it holds a control, so for a form it is raised when the form is activated.
using System;
using System.Windows.Forms;

namespace ControlEvents {
	public class ControlEvents {
		public event EventHandler GotFocus;

		public ControlEvents(Control control) {
			EventHandler raise = delegate { if (GotFocus != null) GotFocus(this, EventArgs.Empty); };
			if (control is Form) {
				((Form)control).Activated += raise;
			} else {
				control.GotFocus += raise;
			}
		}
	}
}
