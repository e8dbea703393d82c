using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

using Teigha.Runtime;


namespace LanlaZa.ApplicationServices
{
    /// <summary>
    /// Reports that a lock mode change was refused, with the document and command name. Disposing
    /// clears only the document.
    /// </summary>
    public class DocumentLockModeChangeVetoedEventArgs : EventArgs, IDisposable
    {
        private Document mobjDocument;
                                          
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
            // After this the Document getter returns null while GlobalCommandName keeps its value.
            mobjDocument = null;
        }
        }

        internal DocumentLockModeChangeVetoedEventArgs(Document objDocument, String globalCmdName)
        {
            mobjDocument = objDocument;
            mstrGlobalCommandName = globalCmdName;
        }

        /// <summary>
        /// Leaves the command name null as well as the document.
        /// </summary>
        internal DocumentLockModeChangeVetoedEventArgs()
        {
            mobjDocument = null;
        }

        public Document Document
        {
            [HandleProcessCorruptedStateExceptions]
            get { lock(this) { return mobjDocument; } }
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
            // Only the explicit dispose path reaches cleanup.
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
