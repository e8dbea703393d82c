/*
 * Carries the details of a finished document lock-mode change to handlers of the collection's
 * DocumentLockModeChanged event. FireDocumentLockModeChanged builds it from the native callback,
 * casting each native lock mode to DocumentLockMode and copying the command name into a managed
 * string first. Every getter reads its field while holding a lock on the instance, which is the
 * same monitor that dispose takes. Disposing clears only the document reference, so the three
 * modes and the command name can still be read afterwards.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

using Teigha.Runtime;


namespace LanlaZa.ApplicationServices
{
    public class DocumentLockModeChangedEventArgs : EventArgs, IDisposable
    {
        private Document mobjDocument;

        private DocumentLockMode mintCurrentMode;

        private DocumentLockMode mintMyCurrentMode;

        private DocumentLockMode mintMyPreviousMode;

        private String mstrGlobalCommandName;

        /// <summary>
        ///     Occurs when destructor of .net object is in progress
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void __InternalDispose()
        {
            //
            // Monitor prevents access to these properties outside the locks
            // it is only sort of protection from the .net side
            //
            lock(this)
        {
            mobjDocument = null;
        }
        }

        /// <summary>
        /// The parameters run current, previous, then the global mode. The native callback lists
        /// the previous mode first, so the collection reorders its arguments to match this
        /// signature.
        /// </summary>
        internal DocumentLockModeChangedEventArgs(Document objDocument, DocumentLockMode myCurrentMode, DocumentLockMode myPreviousMode, DocumentLockMode currentMode, String globalCmdName)
        {
            mobjDocument = objDocument;
            mintCurrentMode = currentMode;
            mintMyCurrentMode = myCurrentMode;
            mintMyPreviousMode = myPreviousMode;
            mstrGlobalCommandName = globalCmdName;
        }

        /// <summary>
        /// Leaves all three modes at the enum's default value and the command name null.
        /// </summary>
        internal DocumentLockModeChangedEventArgs()
        {
            mobjDocument = null;
        }

        public Document Document
        {
            [HandleProcessCorruptedStateExceptions]
            get { lock(this) { return mobjDocument; } }
        }

        public DocumentLockMode CurrentMode
        {
            [HandleProcessCorruptedStateExceptions]
            get { lock (this) { return mintCurrentMode;  } }
        }

        public DocumentLockMode MyCurrentMode
        {
            [HandleProcessCorruptedStateExceptions]
            get { lock (this) { return mintMyCurrentMode; } }
        }

        public DocumentLockMode MyPreviousMode
        {
            [HandleProcessCorruptedStateExceptions]
            get { lock (this) { return mintMyPreviousMode; } }
        }

        public String GlobalCommandName
        {
            [HandleProcessCorruptedStateExceptions]
            get 
            {
                lock(this) { return mstrGlobalCommandName; }
            }
        }
        /// <summary>
        /// Performs cleanup of the object
        /// </summary>
        protected virtual void Dispose(bool A_0)
        {
            // With false nothing is released, so the document reference is dropped only through
            // the public Dispose().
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
