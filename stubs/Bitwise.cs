// Replacement for the Bitwise library: the one member b4p.cs calls.
namespace Bitwise {
	public class Bitwise {
		public string DecToHex(int value) {
			return value.ToString("X");
		}
	}
}
