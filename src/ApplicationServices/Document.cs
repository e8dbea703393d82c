/*
 * Managed wrapper around a host document pointer that exposes the document's database, editor,
 * lock mode and per-document events. Document.Create asks the application's DocumentManager for an
 * existing wrapper and builds and registers a new one only when there is none. Subscribing to any
 * event first calls SetReactors, which installs two native reactor holders and passes them this
 * instance. The internal Fire methods raise the events while holding this instance's monitor.
 * intRefCount counts the events that have at least one handler; when it falls to zero the holders
 * are destroyed, and Dispose destroys them and the editor as well.
 */
using LanlaZa.EditorInput;
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using Teigha.Runtime;

namespace LanlaZa.ApplicationServices
{
	[Wrapper("IcApDocument")]
	public sealed partial class Document : DisposableWrapper
	{
		/// <summary>
		/// Wrapper for the host database, created by the Database getter on first read and reused
		/// afterwards; null until then.
		/// </summary>
		private Teigha.DatabaseServices.Database mobjDatabase;

		/// <summary>
		/// Created by the Editor getter on first read; ReleaseManagedResources disposes it and sets
		/// it back to null.
		/// </summary>
		private Editor mobjEditor;

		/// <summary>
		/// Native holder built by SetReactors and freed by RemoveReactors; SetReactors checks
		/// whether this field is null to decide if reactors still need installing.
		/// </summary>
		private unsafe EditorReactorsHolder* mobjEditorReactorsHolder;

		/// <summary>
		/// Native holder built just before the editor holder and freed first by RemoveReactors;
		/// null when no reactors are installed.
		/// </summary>
		private unsafe DocumentReactorsHolder* mobjDocumentReactorsHolder;

		/// <summary>
		/// Number of events whose delegate is non-null. It rises when an event goes from no
		/// handlers to one and falls when it goes back to none; at zero or below, the reactor
		/// holders are removed.
		/// </summary>
		private int intRefCount;

		/// <summary>
		/// Backing delegates for the events below; each non-null delegate counts once toward
		/// intRefCount.
		/// </summary>
		private LayoutSwitchedEventHandler m_LayoutSwitchedEventHandler;

		private LayoutSwitchingEventHandler m_LayoutSwitchingEventHandler;

		private CommandEventHandler m_CommandWillStartHandler;

		private CommandEventHandler m_CommandCancelledHandler;

		private CommandEventHandler m_CommandEndedHandler;

		private CommandEventHandler m_CommandFailedHandler;

		private UnknownCommandEventHandler m_UnknownCommandHandler;

		private LispWillStartEventHandler m_LispWillStartHandler;

		private EventHandler m_LispEndedHandler;

		private EventHandler m_LispCancelledHandler;

		private EventHandler m_ViewChangedHandler;

		private EventHandler m_ImpliedSelectionChangedHandler;

		/// <summary>
		/// Per-document table for callers' own data; set once in the constructor and never
		/// replaced.
		/// </summary>
		private readonly Hashtable m_userData;

		/// <summary>
		/// Every event in this class follows this pattern. The Synchronized accessors lock on this
		/// instance, which is the same monitor the Fire methods take, so handlers cannot be added
		/// or removed in the middle of a raise. Example: adding two LayoutSwitched handlers and
		/// then one CommandEnded handler gives intRefCount 2; removing both LayoutSwitched handlers
		/// drops it to 1, and removing CommandEnded drops it to 0, which runs RemoveReactors.
		/// </summary>
		public event LayoutSwitchedEventHandler LayoutSwitched
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Runs on every add but builds holders only when none exist, so reactors are in
				// place before the first handler is stored.
				this.SetReactors();
				LayoutSwitchedEventHandler layoutSwitchedEventHandler = this.m_LayoutSwitchedEventHandler;
				// Only the first handler for this event counts; later ones are combined into the
				// existing delegate.
				if (layoutSwitchedEventHandler == null)
				{
					this.intRefCount++;
				}
				this.m_LayoutSwitchedEventHandler = (LayoutSwitchedEventHandler)Delegate.Combine(layoutSwitchedEventHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				LayoutSwitchedEventHandler layoutSwitchedEventHandler = this.m_LayoutSwitchedEventHandler;
				// Captured before removal, so removing from an already empty event does not
				// decrement; removing a handler that was never added leaves the delegate non-null
				// and also does not decrement.
				bool isNullDelegate = this.m_LayoutSwitchedEventHandler == null;
				this.m_LayoutSwitchedEventHandler = (LayoutSwitchedEventHandler)Delegate.Remove(layoutSwitchedEventHandler, value);
				if (!isNullDelegate && this.m_LayoutSwitchedEventHandler == null)
				{
					int refCount = this.intRefCount - 1;
					this.intRefCount = refCount;
					// Because the test is <= rather than ==, reactors are also torn down if the
					// count has dropped below zero.
					if (refCount <= 0)
					{
						this.RemoveReactors();
					}
				}
			}
		}

		[SpecialName]
		protected void raise_LayoutSwitched(object sender, LayoutSwitchedEventArgs e)
		{
			LayoutSwitchedEventHandler layoutSwitchedEventHandler = this.m_LayoutSwitchedEventHandler;
			if (layoutSwitchedEventHandler != null)
			{
				layoutSwitchedEventHandler(sender, e);
			}
		}

		public event LayoutSwitchingEventHandler LayoutSwitching
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.SetReactors();
				LayoutSwitchingEventHandler layoutSwitchingEventHandler = this.m_LayoutSwitchingEventHandler;
				if (layoutSwitchingEventHandler == null)
				{
					this.intRefCount++;
				}
				this.m_LayoutSwitchingEventHandler = (LayoutSwitchingEventHandler)Delegate.Combine(layoutSwitchingEventHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				LayoutSwitchingEventHandler layoutSwitchingEventHandler = this.m_LayoutSwitchingEventHandler;
				bool isNullDelegate = this.m_LayoutSwitchingEventHandler == null;
				this.m_LayoutSwitchingEventHandler = (LayoutSwitchingEventHandler)Delegate.Remove(layoutSwitchingEventHandler, value);
				if (!isNullDelegate && this.m_LayoutSwitchingEventHandler == null)
				{
					int refCount = this.intRefCount - 1;
					this.intRefCount = refCount;
					if (refCount <= 0)
					{
						this.RemoveReactors();
					}
				}
			}
		}

		[SpecialName]
		protected void raise_LayoutSwitching(object sender, LayoutSwitchingEventArgs e)
		{
			LayoutSwitchingEventHandler layoutSwitchingEventHandler = this.m_LayoutSwitchingEventHandler;
			if (layoutSwitchingEventHandler != null)
			{
				layoutSwitchingEventHandler(sender, e);
			}
		}

		/// <summary>
		/// Same counting as LayoutSwitched. The four command events share the CommandEventHandler
		/// type but keep separate delegates, and each one counts separately toward intRefCount.
		/// </summary>
		public event CommandEventHandler CommandWillStart
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.SetReactors();
				CommandEventHandler commandEventHandler = this.m_CommandWillStartHandler;
				if (commandEventHandler == null)
				{
					this.intRefCount++;
				}
				this.m_CommandWillStartHandler = (CommandEventHandler)Delegate.Combine(commandEventHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				CommandEventHandler commandEventHandler = this.m_CommandWillStartHandler;
				bool isNullDelegate = this.m_CommandWillStartHandler == null;
				this.m_CommandWillStartHandler = (CommandEventHandler)Delegate.Remove(commandEventHandler, value);
				if (!isNullDelegate && this.m_CommandWillStartHandler == null)
				{
					int refCount = this.intRefCount - 1;
					this.intRefCount = refCount;
					if (refCount <= 0)
					{
						this.RemoveReactors();
					}
				}
			}
		}

		[SpecialName]
		protected void raise_CommandWillStart(object sender, CommandEventArgs e)
		{
			CommandEventHandler commandEventHandler = this.m_CommandWillStartHandler;
			if (commandEventHandler != null)
			{
				commandEventHandler(sender, e);
			}
		}

		public event CommandEventHandler CommandCancelled
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.SetReactors();
				CommandEventHandler commandEventHandler = this.m_CommandCancelledHandler;
				if (commandEventHandler == null)
				{
					this.intRefCount++;
				}
				this.m_CommandCancelledHandler = (CommandEventHandler)Delegate.Combine(commandEventHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				CommandEventHandler commandEventHandler = this.m_CommandCancelledHandler;
				bool isNullDelegate = this.m_CommandCancelledHandler == null;
				this.m_CommandCancelledHandler = (CommandEventHandler)Delegate.Remove(commandEventHandler, value);
				if (!isNullDelegate && this.m_CommandCancelledHandler == null)
				{
					int refCount = this.intRefCount - 1;
					this.intRefCount = refCount;
					if (refCount <= 0)
					{
						this.RemoveReactors();
					}
				}
			}
		}

		[SpecialName]
		protected void raise_CommandCancelled(object sender, CommandEventArgs e)
		{
			CommandEventHandler commandEventHandler = this.m_CommandCancelledHandler;
			if (commandEventHandler != null)
			{
				commandEventHandler(sender, e);
			}
		}

		public event CommandEventHandler CommandEnded
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.SetReactors();
				CommandEventHandler commandEventHandler = this.m_CommandEndedHandler;
				if (commandEventHandler == null)
				{
					this.intRefCount++;
				}
				this.m_CommandEndedHandler = (CommandEventHandler)Delegate.Combine(commandEventHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				CommandEventHandler commandEventHandler = this.m_CommandEndedHandler;
				bool isNullDelegate = this.m_CommandEndedHandler == null;
				this.m_CommandEndedHandler = (CommandEventHandler)Delegate.Remove(commandEventHandler, value);
				if (!isNullDelegate && this.m_CommandEndedHandler == null)
				{
					int refCount = this.intRefCount - 1;
					this.intRefCount = refCount;
					if (refCount <= 0)
					{
						this.RemoveReactors();
					}
				}
			}
		}

		[SpecialName]
		protected void raise_CommandEnded(object sender, CommandEventArgs e)
		{
			CommandEventHandler commandEventHandler = this.m_CommandEndedHandler;
			if (commandEventHandler != null)
			{
				commandEventHandler(sender, e);
			}
		}

		public event CommandEventHandler CommandFailed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.SetReactors();
				CommandEventHandler commandEventHandler = this.m_CommandFailedHandler;
				if (commandEventHandler == null)
				{
					this.intRefCount++;
				}
				this.m_CommandFailedHandler = (CommandEventHandler)Delegate.Combine(commandEventHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				CommandEventHandler commandEventHandler = this.m_CommandFailedHandler;
				bool isNullDelegate = this.m_CommandFailedHandler == null;
				this.m_CommandFailedHandler = (CommandEventHandler)Delegate.Remove(commandEventHandler, value);
				if (!isNullDelegate && this.m_CommandFailedHandler == null)
				{
					int refCount = this.intRefCount - 1;
					this.intRefCount = refCount;
					if (refCount <= 0)
					{
						this.RemoveReactors();
					}
				}
			}
		}

		[SpecialName]
		protected void raise_CommandFailed(object sender, CommandEventArgs e)
		{
			CommandEventHandler commandEventHandler = this.m_CommandFailedHandler;
			if (commandEventHandler != null)
			{
				commandEventHandler(sender, e);
			}
		}

		/// <summary>
		/// Same add and remove counting as the events above, with its own UnknownCommandEventArgs
		/// type.
		/// </summary>
		public event UnknownCommandEventHandler UnknownCommand
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.SetReactors();
				UnknownCommandEventHandler unknownCommandEventHandler = this.m_UnknownCommandHandler;
				if (unknownCommandEventHandler == null)
				{
					this.intRefCount++;
				}
				this.m_UnknownCommandHandler = (UnknownCommandEventHandler)Delegate.Combine(unknownCommandEventHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				UnknownCommandEventHandler unknownCommandEventHandler = this.m_UnknownCommandHandler;
				bool isNullDelegate = this.m_UnknownCommandHandler == null;
				this.m_UnknownCommandHandler = (UnknownCommandEventHandler)Delegate.Remove(unknownCommandEventHandler, value);
				if (!isNullDelegate && this.m_UnknownCommandHandler == null)
				{
					int refCount = this.intRefCount - 1;
					this.intRefCount = refCount;
					if (refCount <= 0)
					{
						this.RemoveReactors();
					}
				}
			}
		}

		[SpecialName]
		protected void raise_UnknownCommand(object sender, UnknownCommandEventArgs e)
		{
			UnknownCommandEventHandler unknownCommandEventHandler = this.m_UnknownCommandHandler;
			if (unknownCommandEventHandler != null)
			{
				unknownCommandEventHandler(sender, e);
			}
		}

		/// <summary>
		/// Handlers receive a LispWillStartEventArgs carrying a FirstLine string; LispEnded and
		/// LispCancelled below pass plain EventArgs.
		/// </summary>
		public event LispWillStartEventHandler LispWillStart
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.SetReactors();
				LispWillStartEventHandler lispWillStartEventHandler = this.m_LispWillStartHandler;
				if (lispWillStartEventHandler == null)
				{
					this.intRefCount++;
				}
				this.m_LispWillStartHandler = (LispWillStartEventHandler)Delegate.Combine(lispWillStartEventHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				LispWillStartEventHandler lispWillStartEventHandler = this.m_LispWillStartHandler;
				bool isNullDelegate = this.m_LispWillStartHandler == null;
				this.m_LispWillStartHandler = (LispWillStartEventHandler)Delegate.Remove(lispWillStartEventHandler, value);
				if (!isNullDelegate && this.m_LispWillStartHandler == null)
				{
					int refCount = this.intRefCount - 1;
					this.intRefCount = refCount;
					if (refCount <= 0)
					{
						this.RemoveReactors();
					}
				}
			}
		}

		[SpecialName]
		protected void raise_LispWillStart(object sender, LispWillStartEventArgs e)
		{
			LispWillStartEventHandler lispWillStartEventHandler = this.m_LispWillStartHandler;
			if (lispWillStartEventHandler != null)
			{
				lispWillStartEventHandler(sender, e);
			}
		}

		public event EventHandler LispEnded
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.SetReactors();
				EventHandler eventHandler = this.m_LispEndedHandler;
				if (eventHandler == null)
				{
					this.intRefCount++;
				}
				this.m_LispEndedHandler = (EventHandler)Delegate.Combine(eventHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				EventHandler eventHandler = this.m_LispEndedHandler;
				bool isNullDelegate = this.m_LispEndedHandler == null;
				this.m_LispEndedHandler = (EventHandler)Delegate.Remove(eventHandler, value);
				if (!isNullDelegate && this.m_LispEndedHandler == null)
				{
					int refCount = this.intRefCount - 1;
					this.intRefCount = refCount;
					if (refCount <= 0)
					{
						this.RemoveReactors();
					}
				}
			}
		}

		[SpecialName]
		protected void raise_LispEnded(object sender, EventArgs e)
		{
			EventHandler eventHandler = this.m_LispEndedHandler;
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}

		public event EventHandler LispCancelled
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.SetReactors();
				EventHandler eventHandler = this.m_LispCancelledHandler;
				if (eventHandler == null)
				{
					this.intRefCount++;
				}
				this.m_LispCancelledHandler = (EventHandler)Delegate.Combine(eventHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				EventHandler eventHandler = this.m_LispCancelledHandler;
				bool isNullDelegate = this.m_LispCancelledHandler == null;
				this.m_LispCancelledHandler = (EventHandler)Delegate.Remove(eventHandler, value);
				if (!isNullDelegate && this.m_LispCancelledHandler == null)
				{
					int refCount = this.intRefCount - 1;
					this.intRefCount = refCount;
					if (refCount <= 0)
					{
						this.RemoveReactors();
					}
				}
			}
		}

		[SpecialName]
		protected void raise_LispCancelled(object sender, EventArgs e)
		{
			EventHandler eventHandler = this.m_LispCancelledHandler;
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}

		/// <summary>
		/// ViewChanged and ImpliedSelectionChanged use plain EventHandler but follow the same
		/// reference counting.
		/// </summary>
		public event EventHandler ViewChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.SetReactors();
				EventHandler eventHandler = this.m_ViewChangedHandler;
				if (eventHandler == null)
				{
					this.intRefCount++;
				}
				this.m_ViewChangedHandler = (EventHandler)Delegate.Combine(eventHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				EventHandler eventHandler = this.m_ViewChangedHandler;
				bool isNullDelegate = this.m_ViewChangedHandler == null;
				this.m_ViewChangedHandler = (EventHandler)Delegate.Remove(eventHandler, value);
				if (!isNullDelegate && this.m_ViewChangedHandler == null)
				{
					int refCount = this.intRefCount - 1;
					this.intRefCount = refCount;
					if (refCount <= 0)
					{
						this.RemoveReactors();
					}
				}
			}
		}

		[SpecialName]
		protected void raise_ViewChanged(object sender, EventArgs e)
		{
			EventHandler eventHandler = this.m_ViewChangedHandler;
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}

		public event EventHandler ImpliedSelectionChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.SetReactors();
				EventHandler eventHandler = this.m_ImpliedSelectionChangedHandler;
				if (eventHandler == null)
				{
					this.intRefCount++;
				}
				this.m_ImpliedSelectionChangedHandler = (EventHandler)Delegate.Combine(eventHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				EventHandler eventHandler = this.m_ImpliedSelectionChangedHandler;
				bool isNullDelegate = this.m_ImpliedSelectionChangedHandler == null;
				this.m_ImpliedSelectionChangedHandler = (EventHandler)Delegate.Remove(eventHandler, value);
				if (!isNullDelegate && this.m_ImpliedSelectionChangedHandler == null)
				{
					int refCount = this.intRefCount - 1;
					this.intRefCount = refCount;
					if (refCount <= 0)
					{
						this.RemoveReactors();
					}
				}
			}
		}

		[SpecialName]
		protected void raise_ImpliedSelectionChanged(object sender, EventArgs e)
		{
			EventHandler eventHandler = this.m_ImpliedSelectionChangedHandler;
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}

		/// <summary>
		/// Takes the instance monitor so the raise cannot interleave with the synchronized
		/// accessors. The finally releases the monitor even if a handler throws, and the exception
		/// then reaches the caller. The document itself is passed as sender.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		internal void FireLayoutSwitched(LayoutSwitchedEventArgs e)
		{
			try
			{
				Monitor.Enter(this);
				this.raise_LayoutSwitched(this, e);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		internal void FireLayoutSwitching(LayoutSwitchingEventArgs e)
		{
			try
			{
				Monitor.Enter(this);
				this.raise_LayoutSwitching(this, e);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		internal void FireCommandCancelled(CommandEventArgs e)
		{
			try
			{
				Monitor.Enter(this);
				this.raise_CommandCancelled(this, e);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		internal void FireCommandEnded(CommandEventArgs e)
		{
			try
			{
				Monitor.Enter(this);
				this.raise_CommandEnded(this, e);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		internal void FireCommandFailed(CommandEventArgs e)
		{
			try
			{
				Monitor.Enter(this);
				this.raise_CommandFailed(this, e);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		internal void FireCommandWillStart(CommandEventArgs e)
		{
			try
			{
				Monitor.Enter(this);
				this.raise_CommandWillStart(this, e);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same locking as FireLayoutSwitched; handlers run while the monitor is held, so a handler
		/// that subscribes or unsubscribes on the same thread re-enters the lock without blocking.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		internal void FireUnknownCommand(UnknownCommandEventArgs e)
		{
			try
			{
				Monitor.Enter(this);
				this.raise_UnknownCommand(this, e);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		internal void FireLispWillStart(LispWillStartEventArgs e)
		{
			try
			{
				Monitor.Enter(this);
				this.raise_LispWillStart(this, e);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		internal void FireLispEnded(EventArgs e)
		{
			try
			{
				Monitor.Enter(this);
				this.raise_LispEnded(this, e);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		internal void FireLispCancelled(EventArgs e)
		{
			try
			{
				Monitor.Enter(this);
				this.raise_LispCancelled(this, e);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		internal void FireViewChanged(EventArgs e)
		{
			try
			{
				Monitor.Enter(this);
				this.raise_ViewChanged(this, e);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		internal void FireImpliedSelectionChanged(EventArgs e)
		{
			try
			{
				Monitor.Enter(this);
				this.raise_ImpliedSelectionChanged(this, e);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Destroys and then frees each native holder and sets its field to null, document holder
		/// first. Null fields are skipped, so a second call, or a call with nothing installed, does
		/// nothing. It runs when intRefCount reaches zero, at the start of SetReactors, and on
		/// dispose.
		/// </summary>
		internal unsafe void RemoveReactors()
		{
			DocumentReactorsHolder* documentHolder = this.mobjDocumentReactorsHolder;
			if (documentHolder != null)
			{
				NativeModule.DestroyDocumentReactorsHolder(documentHolder);
				Module1.delete(documentHolder);
				// Cleared so that a later SetReactors sees no reactors and a repeated
				// RemoveReactors skips this holder.
				this.mobjDocumentReactorsHolder = null;
			}
			EditorReactorsHolder* editorHolder = this.mobjEditorReactorsHolder;
			if (editorHolder != null)
			{
				NativeModule.DestroyEditorReactorsHolder(editorHolder);
				Module1.delete(editorHolder);
				this.mobjEditorReactorsHolder = null;
			}
		}

		/// <summary>
		/// Builds both holders, handing each the current instance, only when the editor holder is
		/// missing; when holders are already present it returns at once, so repeated adds cost only
		/// a null check.
		/// </summary>
		internal unsafe void SetReactors()
		{
			if (this.mobjEditorReactorsHolder == null)
			{
				// Clears any document holder that exists without an editor holder, so it is not
				// lost when the field is overwritten below.
				this.RemoveReactors();
				// Native memory is allocated first and the holder is constructed in it separately,
				// so the memory can be freed if construction throws.
				DocumentReactorsHolder* documentHolderMemory = (DocumentReactorsHolder*)Module1.@new(8u);
				DocumentReactorsHolder* documentHolder;
				bool documentHolderConstructed = false;
				try
				{
					// A null allocation gives a null holder instead of constructing on null
					// memory.
					documentHolder = documentHolderMemory != null ? NativeModule.ConstructDocumentReactorsHolder(documentHolderMemory, this) : null;
					documentHolderConstructed = true;
				}
				finally
				{
					// Reached only when construction threw: the memory is freed, the exception
					// keeps propagating, and the field is left null.
					if (!documentHolderConstructed)
					{
						Module1.delete(documentHolderMemory);
					}
				}
				this.mobjDocumentReactorsHolder = documentHolder;
				// Same allocate-then-construct steps for the editor holder; once this pointer is
				// non-null, later SetReactors calls treat the reactors as installed.
				EditorReactorsHolder* editorHolderMemory = (EditorReactorsHolder*)Module1.@new(8u);
				EditorReactorsHolder* editorHolder;
				bool editorHolderConstructed = false;
				try
				{
					editorHolder = editorHolderMemory != null ? NativeModule.ConstructEditorReactorsHolder(editorHolderMemory, this) : null;
					editorHolderConstructed = true;
				}
				finally
				{
					if (!editorHolderConstructed)
					{
						Module1.delete(editorHolderMemory);
					}
				}
				this.mobjEditorReactorsHolder = editorHolder;
			}
		}

		/// <summary>
		/// Under the instance lock, removes reactors whatever intRefCount is and disposes the
		/// editor; the database wrapper is left in place.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		private void ReleaseManagedResources()
		{
			try
			{
				Monitor.Enter(this);
				this.RemoveReactors();
				Editor editor = this.mobjEditor;
				if (editor != null)
				{
					editor.Dispose();
					this.mobjEditor = null;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Empty: the native document belongs to the host, so nothing is deleted through this
		/// wrapper.
		/// </summary>
		protected sealed override void DeleteUnmanagedObject()
		{
		}

		/// <summary>
		/// Entry point for callers holding a raw pointer; it forwards to the typed overload, so the
		/// same lookup-or-create applies.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public unsafe static Document Create(IntPtr unmanagedPointer)
		{
			return Document.Create((IcApDocument*)unmanagedPointer.ToPointer());
		}

		/// <summary>
		/// Asks the DocumentManager for a wrapper already registered for this pointer; only when it
		/// gets null does it build one and pass it to AddDocument under the same pointer.
		/// </summary>
		internal static unsafe Document Create(IcApDocument* doc)
		{
			DocumentCollection documentManager = Core.Application.DocumentManager;
			Document document = documentManager.LookupDocument(doc);
			if (document == null)
			{
				document = new Document(doc);
				documentManager.AddDocument(doc, document);
			}
			return document;
		}

		/// <summary>
		/// Wraps the host's document without owning it.
		/// </summary>
		private unsafe Document(IcApDocument* doc) : base(new IntPtr(doc), false)
		{
			// The table exists from construction onward, so UserData never returns null.
			this.m_userData = new Hashtable();
		}

		/// <summary>
		/// Typed view of the wrapped pointer, used by the native calls below.
		/// </summary>
		internal unsafe IcApDocument* GetImpObj()
		{
			return (IcApDocument*)(void*)base.UnmanagedObject;
		}

		/// <summary>
		/// Shorthand that passes true for bIncludeMyLocks.
		/// </summary>
		public DocumentLockMode LockMode()
		{
			return this.LockMode(true);
		}

		/// <summary>
		/// The host's lock mode of this document; the enums share their values.
		/// </summary>
		public unsafe DocumentLockMode LockMode([MarshalAs(UnmanagedType.U1)] bool bIncludeMyLocks)
		{
			return (DocumentLockMode)Module1.icApDocLockMode(this.GetImpObj(), bIncludeMyLocks);
		}

		/// <summary>
		/// True while this is the host's current document.
		/// </summary>
		public unsafe bool IsActive
		{
			get
			{
				// Compares pointers with the document manager's current document on every read, so
				// the result can change between reads.
				return this.GetImpObj() == Module1.icDocManagerCurDocument(Module1.icDocManagerPtr());
			}
		}

		/// <summary>
		/// The document's drawing database, wrapped once on first access; the host owns it.
		/// </summary>
		public unsafe Teigha.DatabaseServices.Database Database
		{
			[HandleProcessCorruptedStateExceptions]
			get
			{
				Teigha.DatabaseServices.Database result;
				try
				{
					Monitor.Enter(this);
					// Checked and created under the lock, so concurrent first reads share one
					// wrapper.
					if (this.mobjDatabase == null)
					{
						this.mobjDatabase = new Teigha.DatabaseServices.Database(new IntPtr(Module1.icApDocDatabase(this.GetImpObj())), false);
					}
					result = this.mobjDatabase;
				}
				finally
				{
					Monitor.Exit(this);
				}
				return result;
			}
		}

		public Editor Editor
		{
			[HandleProcessCorruptedStateExceptions]
			get
			{
				Editor result;
				try
				{
					Monitor.Enter(this);
					// Created on first read under the lock; once Dispose has cleared the field, a
					// later read creates a new editor.
					if (this.mobjEditor == null)
					{
						this.mobjEditor = Editor.Create(this);
					}
					result = this.mobjEditor;
				}
				finally
				{
					Monitor.Exit(this);
				}
				return result;
			}
		}

		public Teigha.DatabaseServices.TransactionManager TransactionManager
		{
			[HandleProcessCorruptedStateExceptions]
			get
			{
				Teigha.DatabaseServices.TransactionManager transactionManager;
				try
				{
					Monitor.Enter(this);
					// Goes through the Database getter, which takes the same monitor again;
					// Monitor is reentrant, so this does not deadlock.
					transactionManager = this.Database.TransactionManager;
				}
				finally
				{
					Monitor.Exit(this);
				}
				return transactionManager;
			}
		}

		public Hashtable UserData
		{
			get
			{
				// Returned without taking the lock; Hashtable allows concurrent readers with only
				// one writer, so callers that write from several threads must coordinate among
				// themselves.
				return this.m_userData;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// Editor disposal and reactor removal happen only when the argument is true; when it
			// is false, only base.Dispose runs.
			if (A_0)
			{
				try
				{
					this.ReleaseManagedResources();
					// The return still runs the finally, so base.Dispose is called once on this
					// path even if the cleanup throws.
					return;
				}
				finally
				{
					base.Dispose(A_0);
				}
			}
			base.Dispose(A_0);
		}
	}
}
