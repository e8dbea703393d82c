/*
 * Walks the host's open documents through its native document-management service, using an opaque
 * position value. The constructor fetches the service and the first position. The first MoveNext
 * keeps that position and each later call advances it, and a position of zero ends the walk.
 * Current reads the document at the position through a copy, so reading it does not move the
 * enumerator, and wraps the result with Document.Create.
 */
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
        /// <summary>
        /// Starts at the host's first document, before the first MoveNext.
        /// </summary>
        internal unsafe DocumentIterator()
        {
            m_pDocService = Module1.getIcadDocMgmtServiceInterface(Module1.getIcadInterfaces());
            m_CurrPosition = Module1.icDocMgmtFirstPosition(m_pDocService);
            blnBeforeFirst = true;
        }

        /// <summary>
        /// The native call writes the next position through a pointer, so it gets a local copy, and
        /// the advanced value is then stored back.
        /// </summary>
        private unsafe void step()
        {
            uint position = m_CurrPosition;
            Module1.icDocMgmtNextDocument(m_pDocService, &position);
            m_CurrPosition = position;
        }

        /// <summary>
        /// This is the same native call as step, but the advanced copy is thrown away: the document
        /// for the current position is returned and m_CurrPosition stays put.
        /// </summary>
        private unsafe IcApDocument* document()
        {
            uint position = m_CurrPosition;
            return Module1.icDocMgmtNextDocument(m_pDocService, &position);
        }

        [HandleProcessCorruptedStateExceptions]
        private bool done()
        {
            return (m_CurrPosition == 0);
        }

        #region IEnumerator Members

        public virtual bool MoveNext()
        {
            // The first call only clears the flag, so the first document is not skipped. If the
            // host has no documents, the first position is already zero and this returns false at
            // once.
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

        public virtual void Reset()
        {
        }

        public virtual unsafe object Current
        {
            get
            {
                if (m_CurrPosition != 0)
                {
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

        /// <summary>
        /// True from construction until the first MoveNext.
        /// </summary>
        bool blnBeforeFirst;
        unsafe IIcadDocMgmtService* m_pDocService;
        uint m_CurrPosition;
    }
}
