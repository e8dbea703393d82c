using System;
using System.Windows.Threading;
using System.Windows;
using System.Runtime.ExceptionServices;

namespace LanlaZa.ApplicationServices.Core
{
    /// <summary>
    /// Shows a WPF window modally over a native owner window as a dialog, which runs a nested
    /// dispatcher frame.
    /// </summary>
    class WpfShowModalWindow:IDisposable
    {
        [HandleProcessCorruptedStateExceptions]
        private void CleanUp()
        {
            lock (this)
            {
                m_formToShow = null;
                // The frame is disposed only if it implements IDisposable; the reference is
                // cleared either way.
                if (m_frame != null && m_frame is IDisposable)
                    ((IDisposable)m_frame).Dispose();
                m_frame = null;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                CleanUp();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        internal WpfShowModalWindow(IntPtr ptrOwner, Window formToShow)
        {
            lock (this)
            {
                m_formToShow = formToShow;
                m_ptrOwner = ptrOwner;
                m_frame = null;
            }
        }
    
        /// <summary>
        /// Disables the owner and shows the window as a dialog until it closes; WindowClosed then
        /// re-enables the owner. Returns the window's DialogResult, which only a window shown as a
        /// dialog can set.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal bool? ShowModalWindow()
        {
            lock (this)
            {
                m_frame = new DispatcherFrame();
            }
            WPFHelper.SafeEnableWindow(m_ptrOwner, false);
            m_formToShow.Closed += WindowClosed;
            try
            {
                return m_formToShow.ShowDialog();
            }
            finally
            {
                m_formToShow.Closed -= WindowClosed;
            }
        }

        /// <summary>
        /// The owner is re-enabled before the nested frame ends, so it can take input when the
        /// modal loop returns. m_frame must be set before this handler runs.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void WindowClosed(object sender, EventArgs e)
        {
            lock (this)
            {
                WPFHelper.SafeEnableWindow(m_ptrOwner, true);
                m_frame.Continue = false;
            }
        }

        Window m_formToShow;
        DispatcherFrame m_frame;
        IntPtr m_ptrOwner;
    }
}
