/*
 * Owns a host selection set by its ADS name, copied from a SelectionSetDelayMarshalled, and frees
 * that set in the host on Dispose. Dispose(true) runs FreeSelectionSet, which clears name1 after
 * the native free, so a second Dispose does nothing. Called with false, Dispose only runs CleanUp
 * and leaves the host set alone.
 */
using System;
using LanlaZa.ApplicationServices.Core;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using LanlaZa.Runtime;
using Teigha.Runtime;
using System.Runtime.ExceptionServices;

namespace LanlaZa.EditorInput
{
    public partial class DisposableSelectionSet :
        IDisposable
    {
        public DisposableSelectionSet(SelectionSetDelayMarshalled selectionSet)
        {
            lock (this)
            {
                m_adsName = new AdsName(selectionSet.Name);
            }
        }

        #region IDisposable Members
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                FreeSelectionSet();
            }
            else
            {
                CleanUp();
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Frees the host's selection set of this name, once.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private unsafe void FreeSelectionSet()
        {
            lock (this)
            {
                // A name1 of zero means there is nothing to free, either from the start or after
                // an earlier free.
                if (m_adsName.name1 != 0)
                {
                    // The native free takes the two halves of the name as a two-int array, so they
                    // are laid out on the stack for the call.
                    int* name = stackalloc int[] { (int)m_adsName.name1, (int)m_adsName.name2 };
                    Module1.icedSSFree(name);
                    // Zeroing name1 is what turns any repeat call into a no-op.
                    m_adsName.name1 = 0;
                }
            }
        }

        private void CleanUp()
        {
        }

        private AdsName m_adsName;
    }
}
