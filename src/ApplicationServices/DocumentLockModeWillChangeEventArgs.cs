/*
 * Carries the details of a pending document lock-mode change to handlers of the collection's
 * DocumentLockModeWillChange event. FireDocumentLockModeWillChange builds it from the native
 * callback, casting each native lock mode to DocumentLockMode and copying the command name into a
 * managed string. Every getter reads its field while holding a lock on the instance, which is the
 * same monitor that dispose takes. Disposing clears only the document reference, so the modes and
 * the command name stay readable.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

using Teigha.Runtime;


namespace LanlaZa.ApplicationServices
{
    public class DocumentLockModeWillChangeEventArgs : EventArgs, IDisposable
    {
        private Document mobjDocument;

        private DocumentLockMode mintCurrentMode;

        private DocumentLockMode mintMyCurrentMode;

        private DocumentLockMode mintMyNewMode;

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
        /// The parameters run current, new, then the global mode. This matches the native
        /// callback's order, so the collection passes its arguments straight through.
        /// </summary>
        internal DocumentLockModeWillChangeEventArgs(Document objDocument, DocumentLockMode myCurrentMode, DocumentLockMode myNewMode, DocumentLockMode currentMode, String globalCmdName)
        {
            mobjDocument = objDocument;
            mintCurrentMode = currentMode;
            mintMyCurrentMode = myCurrentMode;
            mintMyNewMode = myNewMode;
            mstrGlobalCommandName = globalCmdName;
        }

        /// <summary>
        /// Leaves all three modes at the enum's default value and the command name null.
        /// </summary>
        internal DocumentLockModeWillChangeEventArgs()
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

        /// <summary>
        /// Filled from the native myNewMode argument, while MyCurrentMode and CurrentMode come from
        /// myCurrentMode and currentMode.
        /// </summary>
        public DocumentLockMode MyNewMode
        {
            [HandleProcessCorruptedStateExceptions]
            get { lock (this) { return mintMyNewMode; } }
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
