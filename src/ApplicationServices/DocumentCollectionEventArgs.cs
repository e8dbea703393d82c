/*
 * Event data holding a Document reference, read through a getter that locks the instance. The
 * parameterless constructor leaves it null. Dispose(true) clears the reference under the same
 * lock, so Document returns null after disposal; reads and the clear never overlap.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace LanlaZa.ApplicationServices
{
	public class DocumentCollectionEventArgs : EventArgs, IDisposable
	{
		private Document mobjDocument;

		[HandleProcessCorruptedStateExceptions]
		private void ReleaseDocument()
		{
			try
			{
				Monitor.Enter(this);
				this.mobjDocument = null;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		internal DocumentCollectionEventArgs(Document objDocument)
		{
			this.mobjDocument = objDocument;
		}

		internal DocumentCollectionEventArgs()
		{
			this.mobjDocument = null;
		}

		public Document Document
		{
			[HandleProcessCorruptedStateExceptions]
			get
			{
				Document result;
				try
				{
					Monitor.Enter(this);
					result = this.mobjDocument;
				}
				finally
				{
					Monitor.Exit(this);
				}
				return result;
			}
		}

		/// <summary>
		/// Only the explicit-dispose path clears the reference; with false nothing happens.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				this.ReleaseDocument();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
