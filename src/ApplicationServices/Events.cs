/*
 * Event argument types carry either a layout change, as the new layout name or the old and new
 * pair, or a command's global name, each fixed at construction. Every getter reads its field under
 * a lock on the args object itself, so it shares one monitor with any other code that locks that
 * same instance. Only code in this assembly can supply the values, through the internal
 * constructors, apart from the public parameterless CommandEventArgs constructor, which leaves the
 * name null.
 */
namespace LanlaZa.ApplicationServices
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Threading;
	using LanlaZa;
	using LanlaZa.Runtime;
	using Teigha.DatabaseServices;
	using Teigha.Geometry;




	public sealed class LayoutSwitchedEventArgs : EventArgs
	{
	   private string m_newLayout;

	   internal LayoutSwitchedEventArgs(string newLayout)
	   {
	      m_newLayout = newLayout;
	   }

		public string NewLayout
		{
			[SuppressMessage("Microsoft.Concurrency", "CA8001:AvoidCodeWithAffinityToAmbientContext")]
			get
			{
				string result;

				try
				{
					Monitor.Enter(this);

					result = m_newLayout;
				}
				finally
				{
					Monitor.Exit(this);
				}

				return result;
			}
		}
	}

	public sealed class LayoutSwitchingEventArgs : EventArgs
	{

	   private string m_newLayout;
	   private string m_oldLayout;

	   /// <summary>
	   /// Takes the old layout first and the new one second, the reverse of the order in which the
	   /// fields are declared.
	   /// </summary>
	   internal LayoutSwitchingEventArgs(string oldLayout, string newLayout)
	   {
	      m_oldLayout = oldLayout;
	      m_newLayout = newLayout;
	   }

		public string NewLayout
		{
			[SuppressMessage("Microsoft.Concurrency", "CA8001:AvoidCodeWithAffinityToAmbientContext")]
			get
			{
				string result;

				try
				{
					Monitor.Enter(this);

					result = this.m_newLayout;
				}
				finally
				{
					Monitor.Exit(this);
				}

				return result;
			}
		}

		public string OldLayout
		{
			[SuppressMessage("Microsoft.Concurrency", "CA8001:AvoidCodeWithAffinityToAmbientContext")]
			get
			{
				string result;

				try
				{
					Monitor.Enter(this);

					result = this.m_oldLayout;
				}
				finally
				{
					Monitor.Exit(this);
				}

				return result;
			}
		}
	}

	public sealed class CommandEventArgs : EventArgs
	{

	   private string m_globalcommandname;

	   /// <summary>
	   /// Leaves GlobalCommandName null, since only the internal constructor sets it.
	   /// </summary>
	   public CommandEventArgs()
	   {

	   }

	   internal CommandEventArgs(string globalcommandname)
	   {
		   m_globalcommandname = globalcommandname;
	   }

		public string GlobalCommandName
		{
			[SuppressMessage("Microsoft.Concurrency", "CA8001:AvoidCodeWithAffinityToAmbientContext")]
			get
			{
				string result;

				try
				{
					Monitor.Enter(this);

					result = m_globalcommandname;
				}
				finally
				{
					Monitor.Exit(this);
				}

				return result;
			}
		}
	}

	public sealed class UnknownCommandEventArgs : EventArgs
	{
		private string m_globalcommandname;

		/// <summary>
		/// Stores the name as given; nothing here turns a null or empty name into another value.
		/// </summary>
		internal UnknownCommandEventArgs(string globalcommandname)
		{
			m_globalcommandname = globalcommandname;
		}

		public string GlobalCommandName
		{
			[SuppressMessage("Microsoft.Concurrency", "CA8001:AvoidCodeWithAffinityToAmbientContext")]
			get
			{
				string result;

				try
				{
					Monitor.Enter(this);

					result = m_globalcommandname;
				}
				finally
				{
					Monitor.Exit(this);
				}

				return result;
			}
		}
	}
}
