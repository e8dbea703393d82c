/*
 * Event data carrying the file name of a destroyed document. The name is set at construction (null
 * with the parameterless constructor) and read under the instance lock. Dispose(true) sets it to
 * null under the same lock, so FileName returns null afterwards.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace LanlaZa.ApplicationServices
{
	public class DocumentDestroyedEventArgs : EventArgs, IDisposable
	{
		private string mstrFileName;

		[HandleProcessCorruptedStateExceptions]
		private void ReleaseFileName()
		{
			try
			{
				Monitor.Enter(this);
				this.mstrFileName = null;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		internal DocumentDestroyedEventArgs(string strFileName)
		{
			this.mstrFileName = strFileName;
		}

		internal DocumentDestroyedEventArgs()
		{
			this.mstrFileName = null;
		}

		public string FileName
		{
			[HandleProcessCorruptedStateExceptions]
			get
			{
				string result;
				try
				{
					Monitor.Enter(this);
					result = this.mstrFileName;
				}
				finally
				{
					Monitor.Exit(this);
				}
				return result;
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				this.ReleaseFileName();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
