/*
 * Bridges the host's native document-manager notifications to a managed DocumentCollection.
 * ConstructDocManagerReactorsHolder allocates a 16-byte DocManagerReactors block, puts a pointer
 * to a shared callback table at its start and a GCHandle to the collection at byte 8, stores the
 * block in the holder and registers it with the host's document manager. When the host calls a
 * slot of the table, the matching On method reads the handle at byte 8 and forwards its arguments
 * to the collection's Fire method of the same event. DestroyDocManagerReactorsHolder unregisters
 * the block before it frees the handle and deletes the block, so no callback can read a freed
 * handle.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using LanlaZa.ApplicationServices;

internal partial class Module1
{
	/// <summary>Byte offset of the handle to the managed document collection inside a native reactor.</summary>
	private const int DocumentsRootOffset = 8;

	#region Managed root handling

	/// <summary>Allocates an empty handle and stores it in the root.</summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe IntPtr* CreateDocumentsRoot(IntPtr* root)
	{
		*root = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		// The new handle is a normal, unpinned one whose target is null until AssignDocumentsRoot
		// sets it. The same pointer is returned so the call can be chained.
		return root;
	}

	/// <summary>Frees the handle held by the root and clears it.</summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeDocumentsRoot(IntPtr* root)
	{
		// FromIntPtr throws on a zero value, so calling this again after the root has been cleared
		// fails instead of freeing a stale handle.
		GCHandle handle = GCHandle.FromIntPtr(*root);
		handle.Free();
		*root = IntPtr.Zero;
	}

	/// <summary>Points the handle held by the root at the given document collection.</summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe IntPtr* AssignDocumentsRoot(IntPtr* root, DocumentCollection documents)
	{
		// Retargets the existing handle rather than allocating a new one, so the value stored in
		// the root stays the same and no earlier handle leaks.
		GCHandle handle = GCHandle.FromIntPtr(*root);
		handle.Target = documents;
		return root;
	}

	/// <summary>Returns the document collection the root refers to.</summary>
	[SecuritySafeCritical]
	internal static unsafe DocumentCollection GetDocumentsRoot(IntPtr* root)
	{
		GCHandle handle = GCHandle.FromIntPtr(*root);
		// If no collection has been assigned, Target is null and the cast yields null, so the
		// notification methods below would throw when they call a Fire method on it.
		return (DocumentCollection)handle.Target;
	}

	#endregion //Managed root handling

	#region Native reactor notifications

	/// <summary>
	/// The root sits DocumentsRootOffset bytes past the start of the block: for a block starting at
	/// byte 1000, the handle is read from byte 1008.
	/// </summary>
	internal static unsafe void SetDocumentCollection(DocManagerReactors* reactors, DocumentCollection documents)
	{
		AssignDocumentsRoot((IntPtr*)((byte*)reactors + DocumentsRootOffset), documents);
	}

	/// <summary>
	/// Each notification method resolves the collection from the same root and passes its arguments
	/// through unchanged. It relies on the root having been created and assigned by
	/// ConstructDocManagerReactorsHolder and not yet freed.
	/// </summary>
	internal static unsafe void OnDocumentActivated(DocManagerReactors* reactors, IcApDocument* pActivatedDoc)
	{
		GetDocumentsRoot((IntPtr*)((byte*)reactors + DocumentsRootOffset)).FireDocumentActivated(pActivatedDoc);
	}

	internal static unsafe void OnDocumentToBeActivated(DocManagerReactors* reactors, IcApDocument* pActivatingDoc)
	{
		GetDocumentsRoot((IntPtr*)((byte*)reactors + DocumentsRootOffset)).FireDocumentToBeActivated(pActivatingDoc);
	}

	internal static unsafe void OnDocumentToBeDeactivated(DocManagerReactors* reactors, IcApDocument* pDeActivatedDoc)
	{
		GetDocumentsRoot((IntPtr*)((byte*)reactors + DocumentsRootOffset)).FireDocumentToBeDeactivated(pDeActivatedDoc);
	}

	internal static unsafe void OnDocumentCreateStarted(DocManagerReactors* reactors, IcApDocument* pDocCreating)
	{
		GetDocumentsRoot((IntPtr*)((byte*)reactors + DocumentsRootOffset)).FireDocumentCreateStarted(pDocCreating);
	}

	internal static unsafe void OnDocumentCreated(DocManagerReactors* reactors, IcApDocument* pDocCreating)
	{
		GetDocumentsRoot((IntPtr*)((byte*)reactors + DocumentsRootOffset)).FireDocumentCreated(pDocCreating);
	}

	internal static unsafe void OnDocumentCreationCanceled(DocManagerReactors* reactors, IcApDocument* pDocCreateCancelled)
	{
		GetDocumentsRoot((IntPtr*)((byte*)reactors + DocumentsRootOffset)).FireDocumentCreationCanceled(pDocCreateCancelled);
	}

	/// <summary>
	/// The three lock modes keep the host's order: the previous mode, then the mode just set, then
	/// the document's overall current mode.
	/// </summary>
	internal static unsafe void OnDocumentLockModeChanged(DocManagerReactors* reactors, IcApDocument* pDocument, IcAp.DocLockMode myPreviousMode, IcAp.DocLockMode myCurrentMode, IcAp.DocLockMode currentMode, IcString* globalCmdName)
	{
		GetDocumentsRoot((IntPtr*)((byte*)reactors + DocumentsRootOffset)).FireDocumentLockModeChanged(pDocument, myPreviousMode, myCurrentMode, currentMode, globalCmdName);
	}

	internal static unsafe void OnDocumentLockModeChangeVetoed(DocManagerReactors* reactors, IcApDocument* pDocument, IcString* globalCmdName)
	{
		GetDocumentsRoot((IntPtr*)((byte*)reactors + DocumentsRootOffset)).FireDocumentLockModeChangeVetoed(pDocument, globalCmdName);
	}

	internal static unsafe void OnDocumentLockModeWillChange(DocManagerReactors* reactors, IcApDocument* pDocument, IcAp.DocLockMode myCurrentMode, IcAp.DocLockMode myNewMode, IcAp.DocLockMode currentMode, IcString* globalCmdName)
	{
		GetDocumentsRoot((IntPtr*)((byte*)reactors + DocumentsRootOffset)).FireDocumentLockModeWillChange(pDocument, myCurrentMode, myNewMode, currentMode, globalCmdName);
	}

	internal static unsafe void OnDocumentBecameCurrent(DocManagerReactors* reactors, IcApDocument* pCurrentDocument)
	{
		GetDocumentsRoot((IntPtr*)((byte*)reactors + DocumentsRootOffset)).FireDocumentBecameCurrent(pCurrentDocument);
	}

	/// <summary>
	/// U1 makes the marshaller read a one-byte bool from native code rather than a four-byte one.
	/// </summary>
	internal static unsafe void OnDocumentActivationChanged(DocManagerReactors* reactors, [MarshalAs(UnmanagedType.U1)] bool bActivation)
	{
		GetDocumentsRoot((IntPtr*)((byte*)reactors + DocumentsRootOffset)).FireDocumentActivationChanged(bActivation);
	}

	internal static unsafe void OnDocumentToBeDestroyed(DocManagerReactors* reactors, IcApDocument* pDocToDestroy)
	{
		GetDocumentsRoot((IntPtr*)((byte*)reactors + DocumentsRootOffset)).FireDocumentToBeDestroyed(pDocToDestroy);
	}

	internal static unsafe void OnDocumentDestroyed(DocManagerReactors* reactors, IcString* fileName)
	{
		GetDocumentsRoot((IntPtr*)((byte*)reactors + DocumentsRootOffset)).FireDocumentDestroyed(fileName);
	}

	#endregion //Native reactor notifications

	#region Reactor holder and callback table

	/// <summary>Size of a DocManagerReactors object: the callback table, then the root.</summary>
	private const uint DocManagerReactorsSize = 16u;

	/// <summary>
	/// Each delegate type matches the Cdecl signature of one or more table slots, with the reactors
	/// block first as the object the host calls on. A mismatched signature or convention would
	/// corrupt the native stack.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	private unsafe delegate void DocumentCallback(DocManagerReactors* reactors, IcApDocument* document);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	private unsafe delegate void LockModeCallback(DocManagerReactors* reactors, IcApDocument* pDocument, IcAp.DocLockMode mode1, IcAp.DocLockMode mode2, IcAp.DocLockMode currentMode, IcString* globalCmdName);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	private unsafe delegate void VetoCallback(DocManagerReactors* reactors, IcApDocument* pDocument, IcString* globalCmdName);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	private unsafe delegate void ActivationCallback(DocManagerReactors* reactors, [MarshalAs(UnmanagedType.U1)] bool bActivation);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	private unsafe delegate void DestroyedCallback(DocManagerReactors* reactors, IcString* fileName);

	/// <summary>
	/// The notifications the host calls on a DocManagerReactors object, in the slot order the
	/// host declares.
	/// </summary>
	private static unsafe readonly void* DocManagerReactorsTable = CreateCallbackTable(
		new DocumentCallback(OnDocumentCreateStarted),
		new DocumentCallback(OnDocumentCreated),
		new DocumentCallback(OnDocumentCreationCanceled),
		new DocumentCallback(OnDocumentToBeActivated),
		new DocumentCallback(OnDocumentActivated),
		new DocumentCallback(OnDocumentToBeDeactivated),
		new DocumentCallback(OnDocumentBecameCurrent),
		new ActivationCallback(OnDocumentActivationChanged),
		new LockModeCallback(OnDocumentLockModeWillChange),
		new LockModeCallback(OnDocumentLockModeChanged),
		new VetoCallback(OnDocumentLockModeChangeVetoed),
		new DocumentCallback(OnDocumentToBeDestroyed),
		new DestroyedCallback(OnDocumentDestroyed));

	/// <summary>
	/// Builds a native table of the callbacks' function pointers, the way a C++ object's vtable
	/// lists its methods. The table and the delegates live as long as the process.
	/// </summary>
	internal static unsafe void* CreateCallbackTable(params Delegate[] callbacks)
	{
		// One pointer-sized slot per callback. With the 13 callbacks of DocManagerReactorsTable,
		// that is 13 × 8 = 104 bytes in a 64-bit process.
		IntPtr* table = (IntPtr*)Marshal.AllocHGlobal(IntPtr.Size * callbacks.Length);
		for (int i = 0; i < callbacks.Length; i++)
		{
			// The handle is never kept or freed. It only keeps the delegate reachable, because the
			// garbage collector cannot see the function pointer native code holds.
			GCHandle.Alloc(callbacks[i]);
			// Slot i receives callback i, so the argument order in DocManagerReactorsTable must
			// match the host's slot order exactly.
			table[i] = Marshal.GetFunctionPointerForDelegate(callbacks[i]);
		}
		return table;
	}

	/// <summary>
	/// Creates the DocManagerReactors object the holder owns, pointed at the document collection,
	/// and registers it with the host's document manager.
	/// </summary>
	internal static unsafe DocManagerReactorsHolder* ConstructDocManagerReactorsHolder(DocManagerReactorsHolder* holder, DocumentCollection documents)
	{
		// 16 bytes hold the table pointer at byte 0 and the root handle at DocumentsRootOffset.
		DocManagerReactors* reactors = (DocManagerReactors*)@new(DocManagerReactorsSize);
		*(void**)reactors = DocManagerReactorsTable;
		// The root must exist before SetDocumentCollection, because AssignDocumentsRoot reads the
		// handle from it.
		CreateDocumentsRoot((IntPtr*)((byte*)reactors + DocumentsRootOffset));
		SetDocumentCollection(reactors, documents);
		*(DocManagerReactors**)holder = reactors;
		// Registration comes last, so the host can only call back once the table and the root are
		// both in place.
		icDocManagerAddReactor(icDocManagerPtr(), (IcApDocManagerReactor*)reactors);
		return holder;
	}

	/// <summary>
	/// The holder's destructor: unregisters the reactors, frees their root and deletes them.
	/// </summary>
	internal static unsafe void DestroyDocManagerReactorsHolder(DocManagerReactorsHolder* holder)
	{
		DocManagerReactors* reactors = *(DocManagerReactors**)holder;
		// Unregistering first stops further callbacks before the root they read is freed.
		icDocManagerRemoveReactor(icDocManagerPtr(), (IcApDocManagerReactor*)reactors);
		FreeDocumentsRoot((IntPtr*)((byte*)reactors + DocumentsRootOffset));
		// The block goes only after its handle is released; deleting it first would leave
		// FreeDocumentsRoot reading freed memory.
		delete(reactors);
	}

	#endregion //Reactor holder and callback table
}
