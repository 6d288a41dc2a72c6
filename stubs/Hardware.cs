// Stand-in for the device's scheduler (System.Hardware): nothing is run; it writes to standard output
// which program would run, and when.
namespace System {
	public class Hardware {
		public static void RunAppAtTime(string app, long ticks) {
			Console.WriteLine("RunAppAtTime " + app + " at " + new DateTime(ticks).ToString("yyyy-MM-dd HH:mm:ss"));
		}
	}
}
