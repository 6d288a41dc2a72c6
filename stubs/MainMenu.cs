// Replacement for the MainMenu library: a menu bar and its items, on Windows Forms' own MainMenu and MenuItem.
using System;

namespace MainMenu {
	public class MainMenu {
		private System.Windows.Forms.MainMenu menu;

		public MainMenu(int size) {}

		public void NewMainMenu() {
			menu = new System.Windows.Forms.MainMenu();
		}

		public void AddMenuItem(object item) {
			menu.MenuItems.Add((System.Windows.Forms.MenuItem)item);
		}

		public void AddMainMenu(System.Windows.Forms.Form form) {
			form.Menu = menu;
		}
	}

	public class MenuItem {
		private System.Windows.Forms.MenuItem item;
		public event EventHandler Click;

		public void NewMenuItem(string text, bool enabled, bool isChecked, bool radioCheck, bool raisesClick) {
			item = new System.Windows.Forms.MenuItem(text);
			item.Enabled = enabled;
			item.Checked = isChecked;
			item.RadioCheck = radioCheck;
			if (raisesClick) item.Click += delegate { if (Click != null) Click(this, EventArgs.Empty); };
		}

		public void AddMenuItem(object subItem) {
			item.MenuItems.Add((System.Windows.Forms.MenuItem)subItem);
		}

		public object ControlRef {
			get { return item; }
		}
	}
}
