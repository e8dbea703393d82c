/*
 * Drag prompt options derived from PromptEditorOptions. The only constructor is private and passes
 * an empty message, so no code outside the class can create one.
 */
using System;
using System.Runtime.ExceptionServices;

namespace LanlaZa.EditorInput
{
    public class PromptDragOptions : PromptEditorOptions
    {
        /// <summary>
        /// Hide mommy's default, null-string-forming constructor
        /// </summary>
        private PromptDragOptions() : base("") { }

        #region IDisposable members
        /// <summary>
        /// Dispose pattern boilerplate
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The try is empty, so both branches end in the base Dispose with the same flag.
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }
        #endregion
    }
}
