/*
 * Declares the typed callback signatures for document lock-mode, activation and destruction
 * events, document-collection, command, unknown-command, layout-switch and Lisp-start events. Each
 * delegate pairs an Object sender with its own event-args type, so a method written for one
 * event's arguments cannot be subscribed to another without a matching signature.
 */
using System;

namespace LanlaZa.ApplicationServices
{
    #region Delegate Declarations
	public delegate void DocumentDestroyedEventHandler(Object sender, DocumentDestroyedEventArgs e);

    public delegate void DocumentLockModeChangedEventHandler(Object sender, DocumentLockModeChangedEventArgs e);

    public delegate void CommandEventHandler(Object sender, CommandEventArgs e);

    public delegate void DocumentCollectionEventHandler(Object sender, DocumentCollectionEventArgs e);

    public delegate void DocumentLockModeWillChangeEventHandler(Object sender, DocumentLockModeWillChangeEventArgs e);

    public delegate void DocumentLockModeChangeVetoedEventHandler(Object sender, DocumentLockModeChangeVetoedEventArgs e);

    public delegate void UnknownCommandEventHandler(Object sender, UnknownCommandEventArgs e);

    public delegate void DocumentActivationChangedEventHandler(Object sender, DocumentActivationChangedEventArgs e);

    public delegate void LayoutSwitchingEventHandler(Object sender, LayoutSwitchingEventArgs e);

    public delegate void LayoutSwitchedEventHandler(Object sender, LayoutSwitchedEventArgs e);

    public delegate void LispWillStartEventHandler(Object sender, LispWillStartEventArgs e);
    #endregion
} //namespace LanlaZa.ApplicationServices
