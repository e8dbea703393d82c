using System;
using System.Runtime.ExceptionServices;
using System.Collections;
using Teigha.Runtime;

namespace LanlaZa.ApplicationServices
{
    [Wrapper("AcApDocumentIterator")]
    partial class DocumentIterator :
        IEnumerator, IDisposable
    {
        [HandleProcessCorruptedStateExceptions]
        private bool done()
        {
            // A position of zero marks the end of the documents.
            return (m_CurrPosition == 0);
        }

        #region IEnumerator Members

        public virtual bool MoveNext()
        {
            // The first MoveNext does not step, so the iterator's starting position is returned
            // first.
            if (blnBeforeFirst)
            {
                blnBeforeFirst = false;
            }
            else
            {
                step();
            }

            return m_CurrPosition != 0;
        }

        /// <summary>
        /// Does nothing, so the position does not go back to the first document.
        /// </summary>
        public virtual void Reset()
        {
        }

        public virtual unsafe object Current
        {
            get
            {
                if (m_CurrPosition != 0)
                {
                    // Wraps the native document at the current position in a new managed Document
                    // on each read.
                    return Document.Create(document());
                }

                return null;
            }
        }

        #endregion

        #region IDisposable Members

        private void CleanUp()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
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

        bool blnBeforeFirst;
        unsafe IIcadDocMgmtService* m_pDocService;
        uint m_CurrPosition;
    }
}
