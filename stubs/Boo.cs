// Stand-in for the Boo runtime that FPSCounter was translated with; no registry serves it.
namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static string op_Addition(string left, string right) {
			return left + right;
		}
	}
}
