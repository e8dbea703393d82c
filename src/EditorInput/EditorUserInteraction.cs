/*
 * Lets the user work in the drawing while a WPF window is set aside. The constructor hides the
 * window and enables its owner, first recording whether the owner was enabled; End puts the owner
 * back to that state, shows the window again and marks the object disposed. End acts only once:
 * after it, or after Dispose, further End calls do nothing.
 */
using System;
using System.Threading;
using System.Windows.Interop;
using System.Windows;
using LanlaZa.ApplicationServices;
using LanlaZa.Runtime;

namespace LanlaZa.EditorInput
{
	public class EditorUserInteraction : IDisposable
	{
		private bool mblnDisposed = false;
		private Window mobjWindow;
		private IntPtr mptrOwner;
		private bool mblnOwnerWasEnabled;

		internal unsafe EditorUserInteraction(Editor editor, Window window)
		{
			try
			{
				Monitor.Enter(this);

				if (window == null)
				{
					throw new ArgumentException("Invalid window");
				}

				WindowInteropHelper objWindowInteropHelper = new WindowInteropHelper(window);
				if (objWindowInteropHelper == null)
				{
					throw new ArgumentException("Invalid window");
				}

				// Only the currently active window is accepted, and this is checked before any
				// state is changed.
				if (objWindowInteropHelper.Handle != (IntPtr)Module1.GetActiveWindow())
				{
					throw new ArgumentException("Window is not active");
				}

				this.mptrOwner = objWindowInteropHelper.Owner;

				this.mblnDisposed = false;
				this.mobjWindow = window;
				// Read before the owner is enabled, so that End can restore the earlier state.
				this.mblnOwnerWasEnabled = Module1.IsWindowEnabled(mptrOwner);
				this.mobjWindow.Visibility = System.Windows.Visibility.Hidden;
				Module1.EnableWindow(this.mptrOwner, true);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		internal EditorUserInteraction(Editor editor, IntPtr hwnd)
		{
			try
			{
				Monitor.Enter(this);

				this.mblnDisposed = false;
				this.mobjWindow = null;

				throw new ArgumentException("Not Implimented");

			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void End()
		{
			try
			{
				Monitor.Enter(this);

				if (this.mblnDisposed == false)
				{
					if (this.mobjWindow != null)
					{
						Module1.EnableWindow(this.mptrOwner, mblnOwnerWasEnabled);
						this.mobjWindow.Visibility = System.Windows.Visibility.Visible;
					}

					// Runs while the lock is still held, which Monitor allows because it is
					// re-entrant; Dispose sets the disposed flag that stops a second End.
					this.Dispose();
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		private void terminateUserInteraction()
		{
			mblnDisposed = true;
		}



		#region IDisposable ************************************************ {
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.terminateUserInteraction();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion IDisposable *********************************************** }
	}
}
