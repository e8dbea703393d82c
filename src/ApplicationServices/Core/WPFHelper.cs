namespace LanlaZa.ApplicationServices.Core
{
	internal static class WPFHelper
	{
		/// <summary>
		/// Enables or disables a native window; a zero handle, or a window already in that state,
		/// is left alone.
		/// </summary>
		internal static void SafeEnableWindow(System.IntPtr hwnd, bool enable)
		{
			if (hwnd != System.IntPtr.Zero && Module1.IsWindowEnabled(hwnd) != enable)
			{
				Module1.EnableWindow(hwnd, enable);
			}
		}
	}
}
