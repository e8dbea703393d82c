/*
 * Keeps a list of pairs, each a weak reference with a disposable object, inside the standard
 * dispose pattern.
 */
using System;
using System.Collections.Generic;
using LanlaZa.EditorInput;

namespace LanlaZa.ApplicationServices
{
    class UnmanagedResources :
        IDisposable
    {
        public UnmanagedResources()
        {
            m_resPairs = new List<KeyValuePair<WeakReference, IDisposable>>();
        }

        public void CleanUp()
        {
        }

        public void RemoveResources()
        {
        }

        public void RemoveSelectionSet(SelectionSetDelayMarshalled selectionSet)
        {
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Each entry couples a weak reference with an IDisposable. The constructor creates the
        /// list empty.
        /// </summary>
        private List<KeyValuePair<WeakReference, IDisposable>> m_resPairs;
    }
}
