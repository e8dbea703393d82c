/*
 * Holds a runtime class and a flag that says whether a match must be that exact class. Both are
 * public fields, set by the constructor.
 */
using System;
using Teigha.Runtime;

namespace LanlaZa.EditorInput
{
    class AllowedClass : IDisposable
    {
        public AllowedClass(RXClass classToMatch, bool exactMatch)
        {
            lock (this)
            {
                this.ExactMatch = exactMatch;
                this.ClassToMatch = classToMatch;
            }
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

        public RXClass ClassToMatch;
        public bool ExactMatch;
    }
}
