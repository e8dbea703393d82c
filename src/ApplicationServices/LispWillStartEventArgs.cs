/*
 * Sealed event data holding one string, set at construction and read back through FirstLine under
 * a lock on the instance; the class has no setter and is not disposable.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace LanlaZa.ApplicationServices
{
	public sealed class LispWillStartEventArgs : EventArgs
	{
		private string m_firstline;

		public string FirstLine
		{
			[HandleProcessCorruptedStateExceptions]
			get
			{
				string result;
				try
				{
					Monitor.Enter(this);
					result = this.m_firstline;
				}
				finally
				{
					Monitor.Exit(this);
				}
				return result;
			}
		}

		internal LispWillStartEventArgs(string firstline)
		{
			this.m_firstline = firstline;
		}
	}
}
