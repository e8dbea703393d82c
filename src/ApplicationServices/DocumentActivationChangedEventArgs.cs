/*
 * Event data carrying one bool, NewValue, fixed at construction; the parameterless constructor
 * sets it to false. Disposal follows the usual Dispose(bool) pattern, but ReleaseResources has an
 * empty body, so Dispose changes no state and NewValue keeps returning the same value.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LanlaZa.ApplicationServices
{
	public class DocumentActivationChangedEventArgs : EventArgs, IDisposable
	{
		private bool mblnNewValue;

        private void ReleaseResources()
        {
        }

        internal DocumentActivationChangedEventArgs([MarshalAs(UnmanagedType.U1)] bool blnNewValue)
        {
            mblnNewValue = blnNewValue;
        }

        internal DocumentActivationChangedEventArgs()
        {
            mblnNewValue = false;
        }

        public bool NewValue
        {
            // U1 marshals the bool as a single byte when it crosses into native code.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mblnNewValue;
            }
        }

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				this.ReleaseResources();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
