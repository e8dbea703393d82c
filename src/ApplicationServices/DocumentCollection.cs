using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

using Teigha.Runtime;


namespace LanlaZa.ApplicationServices
{
    /// <summary>
    ///     DocumentCollection wrapper
    /// </summary>
    [Wrapper("IcApDocManager")]
    public sealed partial class DocumentCollection : MarshalByRefObject, ICollection, IDisposable
    {
        //
        // Reactors
        //
        /// <summary>
        ///     DocManagerReactorsHolder* holder
        /// </summary>
        private unsafe DocManagerReactorsHolder* mobjDocManagerReactors;

        //
        // Events fired by the document manager reactors
        //
        /// <summary>Event on call to . .reactor
        ///     Fires when a new document becomes active.
        /// </summary>
        public event DocumentCollectionEventHandler DocumentActivated;

        /// <summary>
        /// Copies the delegate first so a handler removed on another thread between the null test
        /// and the call cannot cause a null call.
        /// </summary>
        protected void raise_DocumentActivated(object value0, DocumentCollectionEventArgs value1)
        {
            DocumentCollectionEventHandler handler = DocumentActivated;
            if (handler != null) handler(value0, value1);
        }

        /// <summary>Event on call to . .reactor
        ///     Fires a document's activation status changes.
        /// </summary>
        public event DocumentActivationChangedEventHandler DocumentActivationChanged;

        protected void raise_DocumentActivationChanged(object value0, DocumentActivationChangedEventArgs value1)
        {
            DocumentActivationChangedEventHandler handler = DocumentActivationChanged;
            if (handler != null) handler(value0, value1);
        }

        /// <summary>Event on call to . .reactor
        ///     Fires a document becomes current.
        /// </summary>
        public event DocumentCollectionEventHandler DocumentBecameCurrent;

        protected void raise_DocumentBecameCurrent(object value0, DocumentCollectionEventArgs value1)
        {
            DocumentCollectionEventHandler handler = DocumentBecameCurrent;
            if (handler != null) handler(value0, value1);
        }

        /// <summary>Event on call to . .reactor
        ///     Fires when a new document is created.
        /// </summary>
        public event DocumentCollectionEventHandler DocumentCreated;

        protected void raise_DocumentCreated(object value0, DocumentCollectionEventArgs value1)
        {
            DocumentCollectionEventHandler handler = DocumentCreated;
            if (handler != null) handler(value0, value1);
        }

        /// <summary>Event on call to . .reactor
        ///     Fires when a new document is about to be created.
        /// </summary>
        public event DocumentCollectionEventHandler DocumentCreateStarted;

        protected void raise_DocumentCreateStarted(object value0, DocumentCollectionEventArgs value1)
        {
            DocumentCollectionEventHandler handler = DocumentCreateStarted;
            if (handler != null) handler(value0, value1);
        }

        /// <summary>Event on call to . .reactor
        ///     Fires a new document creation is cancelled.
        /// </summary>
        public event DocumentCollectionEventHandler DocumentCreationCanceled;

        protected void raise_DocumentCreationCanceled(object value0, DocumentCollectionEventArgs value1)
        {
            DocumentCollectionEventHandler handler = DocumentCreationCanceled;
            if (handler != null) handler(value0, value1);
        }

        /// <summary>Event on call to . .reactor
        ///     Fires when a document is destroyed.
        /// </summary>
        public event DocumentDestroyedEventHandler DocumentDestroyed;

        protected void raise_DocumentDestroyed(object value0, DocumentDestroyedEventArgs value1)
        {
            DocumentDestroyedEventHandler handler = DocumentDestroyed;
            if (handler != null) handler(value0, value1);
        }

        /// <summary>Event on call to . .reactor
        ///     Fires when the lock mode for a document has been changed
        /// </summary>
        public event DocumentLockModeChangedEventHandler DocumentLockModeChanged;

        protected void raise_DocumentLockModeChanged(object value0, DocumentLockModeChangedEventArgs value1)
        {
            DocumentLockModeChangedEventHandler handler = DocumentLockModeChanged;
            if (handler != null) handler(value0, value1);
        }

        /// <summary>Event on call to . .reactor
        ///     Fires when a change of the lock mode for a document has been vetoed
        /// </summary>
        public event DocumentLockModeChangeVetoedEventHandler DocumentLockModeChangeVetoed;

        protected void raise_DocumentLockModeChangeVetoed(object value0, DocumentLockModeChangeVetoedEventArgs value1)
        {
            DocumentLockModeChangeVetoedEventHandler handler = DocumentLockModeChangeVetoed;
            if (handler != null) handler(value0, value1);
        }

        /// <summary>Event on call to . .reactor
        ///     Fires when the lock mode for a document is about to be changed
        /// </summary>
        public event DocumentLockModeWillChangeEventHandler DocumentLockModeWillChange;

        protected void raise_DocumentLockModeWillChange(object value0, DocumentLockModeWillChangeEventArgs value1)
        {
            DocumentLockModeWillChangeEventHandler handler = DocumentLockModeWillChange;
            if (handler != null) handler(value0, value1);
        }

        /// <summary>Event on call to . .reactor
        ///     Fires an existing document is about to be activated.
        /// </summary>
        public event DocumentCollectionEventHandler DocumentToBeActivated;

        protected void raise_DocumentToBeActivated(object value0, DocumentCollectionEventArgs value1)
        {
            DocumentCollectionEventHandler handler = DocumentToBeActivated;
            if (handler != null) handler(value0, value1);
        }

        /// <summary>Event on call to . .reactor
        ///     Fires an existing document is about to be deactivated.
        /// </summary>
        public event DocumentCollectionEventHandler DocumentToBeDeactivated;

        protected void raise_DocumentToBeDeactivated(object value0, DocumentCollectionEventArgs value1)
        {
            DocumentCollectionEventHandler handler = DocumentToBeDeactivated;
            if (handler != null) handler(value0, value1);
        }

        /// <summary>Event on call to . .reactor
        ///     Fires an existing document is about to be destroyed.
        /// </summary>
        public event DocumentCollectionEventHandler DocumentToBeDestroyed;

        protected void raise_DocumentToBeDestroyed(object value0, DocumentCollectionEventArgs value1)
        {
            DocumentCollectionEventHandler handler = DocumentToBeDestroyed;
            if (handler != null) handler(value0, value1);
        }

        //
        // Internal methods for unmanaged objects
        //
        /// <summary>
        ///     Fires on call to unmanaged DocManagerReactor.DocumentActivated
        ///     Provides activated document pointer
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal unsafe void FireDocumentActivated(IcApDocument* pActivatedDoc)
        {
        // Every Fire method holds the collection monitor while handlers run, so a handler on
        // another thread that locks the collection, or enumerates through it, waits until the
        // event finishes.
        lock(this)
        {
        // A new managed Document wrapper is made for each event, so two events for the same native
        // document may hand out different objects.
        raise_DocumentActivated(this, new DocumentCollectionEventArgs(Document.Create(pActivatedDoc)));
        }
        }

        /// <summary>
        ///     Fires on call to unmanaged DocManagerReactor. DocumentActivationChanged
        ///     Provides boolean
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal void FireDocumentActivationChanged(bool bActivation)
        {
        lock(this)
        {
        raise_DocumentActivationChanged(this, new DocumentActivationChangedEventArgs(bActivation));
        }
        }

        /// <summary>
        ///     Fires on call to unmanaged DocManagerReactor. DocumentBecameCurrent
        ///     Provides document pointer
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal unsafe void FireDocumentBecameCurrent(IcApDocument* pCurrentDocument)
        {
        lock(this)
        {
        raise_DocumentBecameCurrent(this, new DocumentCollectionEventArgs(Document.Create(pCurrentDocument)));
        }
        }

        /// <summary>
        ///     Fires on call to unmanaged DocManagerReactor.DocumentCreated
        ///     Provides created document pointer
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal unsafe void FireDocumentCreated(IcApDocument* pDocCreating)
        {
        lock(this)
        {
        raise_DocumentCreated(this, new DocumentCollectionEventArgs(Document.Create(pDocCreating)));
        }
        }

        /// <summary>
        ///     Fires on call to unmanaged DocManagerReactor.DocumentCreateStarted
        ///     Provides document pointer
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal unsafe void FireDocumentCreateStarted(IcApDocument* pDocCreating)
        {
        lock(this)
        {
        raise_DocumentCreateStarted(this, new DocumentCollectionEventArgs(Document.Create(pDocCreating)));
        }
        }

        /// <summary>
        ///     Fires on call to unmanaged DocManagerReactor.DocumentCreationCanceled
        ///     Provides cancelled document pointer
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal unsafe void FireDocumentCreationCanceled(IcApDocument* pDocCreateCancelled)
        {
        lock(this)
        {
        raise_DocumentCreationCanceled(this, new DocumentCollectionEventArgs(Document.Create(pDocCreateCancelled)));
        }
        }

        /// <summary>
        ///     Fires on call to unmanaged DocManagerReactor.DocumentDestroyed
        ///     Provides file name of destroyed document
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal unsafe void FireDocumentDestroyed(IcString* fileName)
        {
        lock(this)
        {
        // The native file name is copied into a managed string before raising, because the native
        // string need not outlive this call.
        String managedFileName = new String((fileName)->c_str());
        raise_DocumentDestroyed(this, new DocumentDestroyedEventArgs(managedFileName));
        }
        }

        /// <summary>
        ///     Fires on call to unmanaged DocManagerReactor.DocumentLockModeChanged
        ///     Provides document pointer and lock modes conditions
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal unsafe void FireDocumentLockModeChanged(IcApDocument* pDocument, IcAp.DocLockMode myPreviousMode, IcAp.DocLockMode myCurrentMode, IcAp.DocLockMode currentMode, IcString* globalCmdName)
        {
        lock(this)
        {
        // The command name is copied to a managed string here; a null native pointer would fault
        // before any handler runs.
        String managedCmdName = new String((globalCmdName)->c_str());
        // The native order is myPrevious, myCurrent, current but the args constructor takes
        // myCurrent, myPrevious, current, so the first two are swapped on purpose. Each native
        // mode is cast straight to DocumentLockMode, so both enums must keep the same numeric
        // values.
        raise_DocumentLockModeChanged(this, new DocumentLockModeChangedEventArgs(Document.Create(pDocument), (DocumentLockMode)myCurrentMode, (DocumentLockMode)myPreviousMode, (DocumentLockMode)(currentMode), managedCmdName));
        }
        }

        /// <summary>
        ///     Fires on call to unmanaged DocManagerReactor.DocumentLockModeChangeVetoed
        ///     Provides document pointer
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal unsafe void FireDocumentLockModeChangeVetoed(IcApDocument* pDocument, IcString* globalCmdName)
        {
        lock(this)
        {
        String managedCmdName = new String((globalCmdName)->c_str());
        raise_DocumentLockModeChangeVetoed(this, new DocumentLockModeChangeVetoedEventArgs(Document.Create(pDocument), managedCmdName));
        }
        }

        /// <summary>
        ///     Fires on call to unmanaged DocManagerReactor.DocumentLockModeWillChange
        ///     Provides document pointer and lock modes conditions
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal unsafe void FireDocumentLockModeWillChange(IcApDocument* pDocument, IcAp.DocLockMode myCurrentMode, IcAp.DocLockMode myNewMode, IcAp.DocLockMode currentMode, IcString* globalCmdName)
        {
        lock(this)
        {
        String managedCmdName = new String((globalCmdName)->c_str());
        // Arguments keep the native order here; the casts again rely on matching numeric values
        // between the two enums.
        raise_DocumentLockModeWillChange(this, new DocumentLockModeWillChangeEventArgs(Document.Create(pDocument), (DocumentLockMode)myCurrentMode, (DocumentLockMode)(myNewMode), (DocumentLockMode)(currentMode), managedCmdName));
        }
        }

        /// <summary>
        ///     Fires on call to unmanaged DocManagerReactor.DocumentToBeActivated
        ///     Provides document pointer
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal unsafe void FireDocumentToBeActivated(IcApDocument* pActivatingDoc)
        {
        lock(this)
        {
        raise_DocumentToBeActivated(this, new DocumentCollectionEventArgs(Document.Create(pActivatingDoc)));
        }
        }

        /// <summary>
        ///     Fires on call to unmanaged DocManagerReactor.DocumentToBeDeactivated
        ///     Provides document pointer
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal unsafe void FireDocumentToBeDeactivated(IcApDocument* pDeActivatedDoc)
        {
        lock(this)
        {
        raise_DocumentToBeDeactivated(this, new DocumentCollectionEventArgs(Document.Create(pDeActivatedDoc)));
        }
        }

        /// <summary>
        ///     Fires on call to unmanaged DocManagerReactor.DocumentToBeDestroyed
        ///     Provides document pointer
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal unsafe void FireDocumentToBeDestroyed(IcApDocument* pDocToDestroy)
        {
        lock(this)
        {
        raise_DocumentToBeDestroyed(this, new DocumentCollectionEventArgs(Document.Create(pDocToDestroy)));
        }
        }

        /// <summary>
        /// Creates the native reactor holder that forwards native document manager notifications to
        /// the Fire methods above.
        /// </summary>
        internal unsafe DocumentCollection()
        {
            lock(this)
        {
        // Allocates one pointer of native memory for the holder; this size must match the native
        // holder type.
        DocManagerReactorsHolder* holderMemory = (DocManagerReactorsHolder*)Module1.@new((uint)sizeof(IntPtr));
            
        try
            {
                // If allocation returned null the collection still works but no native events will
                // ever reach it.
                if (holderMemory != null)
                {
                
                    mobjDocManagerReactors = Module1.ConstructDocManagerReactorsHolder(holderMemory, this);
                }
                else
                {
                
                    mobjDocManagerReactors = null;
                }
            }
            catch (System.Exception)
            {
                // When construction throws, the raw memory is released and the exception rethrown,
                // so no partly built holder is kept.
                Module1.delete(holderMemory);
                throw;
            }

        // The list is made last, so if the holder construction throws there is no collection at
        // all and no list is used.
        m_DocumentList = new ArrayList();
        }
        }

        [HandleProcessCorruptedStateExceptions]
        internal unsafe void AddDocument(IcApDocument* doc, Document mgDoc)
        {
        lock(this)
        {
        // No duplicate check: adding the same document twice leaves two entries, and
        // LookupDocument returns the first.
        m_DocumentList.Add(mgDoc);
        }
        }

        [HandleProcessCorruptedStateExceptions]
        internal unsafe Document LookupDocument(IcApDocument* doc)
        {
        lock(this)
        {
        // Linear search over all open documents, comparing native pointers; returns null when the
        // native document has no wrapper yet.
        Document mgDoc;
        IEnumerator enu = m_DocumentList.GetEnumerator();
        while (enu.MoveNext())
            {
            mgDoc = (Document)enu.Current;
            if (mgDoc.GetImpObj() == doc)
                {
                return mgDoc;
                }
            }

        return null;
        }
        }

        [HandleProcessCorruptedStateExceptions]
        private  unsafe void __InternalDispose()
        {
        lock(this)
        {
            // DocManagerReactorsHolder
            if (mobjDocManagerReactors != null)
            {
            // Deleting the holder stops native notifications reaching this object; the field is
            // cleared so a second Dispose does nothing.
            mobjDocManagerReactors->delete(1);
            mobjDocManagerReactors = null;
            }
            
        }
        }

        /// <summary>
        ///     Has the same value as the this pointer.  It is provided for .NET
        ///     language interoperability.
        /// </summary>
        public Object SyncRoot
        {
            get
            {
                // Returns the same object the methods lock on, so callers locking SyncRoot are
                // serialised with the Fire, add and lookup methods.
                return this;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                // Reports false even though members lock internally, because an enumeration over
                // the list is not guarded between steps.
                return false;
            }
        }

        private ArrayList m_DocumentList;

        /// <summary>
        ///     The number of documents the host has open, counted by walking them.
        /// </summary>
        public int Count
        {
            get
            {
                lock(this)
            {
            int count = 0;
            IEnumerator enu = GetEnumerator();
            while (enu.MoveNext())
                {
                count++;
                }
            return count;
            }
            }
        }

        public void CopyTo(Array array, int index)
        {
            lock(this)
        {
        foreach (Document document in this)
            {
            array.SetValue(document, index++);
            }
        }
        }

        [HandleProcessCorruptedStateExceptions]
        public IEnumerator GetEnumerator()
        {
            lock(this)
        {
        // The monitor is held only while the iterator is made, not while it is walked.
        return new DocumentIterator();
        }
        }

        /// <summary>
        /// Performs cleanup of the object
        /// </summary>
        protected void Dispose(bool A_0)
        {
            // Native reactors are freed only through Dispose(true); there is no finalizer, so an
            // undisposed collection keeps its native holder.
            if (A_0)
            __InternalDispose();
        }

        /// <summary>
        /// Implements IDisposable
        /// Performs cleanup of the object
        /// </summary>
        public void Dispose()
        {
        Dispose(true);
        GC.SuppressFinalize(this);
        }
    }
}
