/*
 * Configures and runs a text prompt. DoIt lets BeginInput register flags and keywords and build
 * the prompt, then passes AllowSpaces to the host. It returns a PromptResult holding the typed
 * text, or the keyword on a keyword reply. EndInput resolves an empty reply to the string default
 * or the default keyword.
 */
using System;
using System.Threading;

namespace LanlaZa.EditorInput {
    public sealed class PromptStringOptions : PromptEditorOptions {
        private bool m_allowSpaces;

        private void FreeDisposableResources() {
        }

        /// <summary>
        /// Only a plain message is accepted, and AllowSpaces starts false.
        /// </summary>
        public PromptStringOptions(string message):base(message) {
            m_allowSpaces = false;
        }

        /// <summary>
        /// Asks for text; without AllowSpaces a space ends it.
        /// </summary>
        protected internal override unsafe PromptResult DoIt() {
            IntPtr promptStorage, resultStorage;
            // Both host strings live in storage on this frame. The prompt is released once the
            // host returns and its text is discarded, while the result's text is kept.
            IcString* prompt = Module1.IcStringCreate(&promptStorage, BeginInput());
            IcString* result = Module1.IcStringCreate(&resultStorage, "");
            int status = (int)Module1.icedGetString(AllowSpaces ? 1 : 0, prompt, result);
            Module1.IcStringRelease(prompt);
            string text = Module1.IcStringRelease(result);
            // For any status other than a normal reply or a keyword reply, the result's string is
            // null.
            return EndInput(new PromptResult(status, status == (int)Icad.PromptStatus.RTNORM ? text : KeywordOf(status)));
        }

        public  bool AllowSpaces
        {
            get
            {
                try {
                    Monitor.Enter(this);
                    return m_allowSpaces;
                } finally {
                    Monitor.Exit(this);
                }
            }
            set
            {
                try {
                    Monitor.Enter(this);
                    throwIfReadOnly();
                    m_allowSpaces = value;
                } finally {
                    Monitor.Exit(this);
                }
            }
        }
        public new bool UseDefaultValue {
            get {
                return base.UseDefaultValue;
            }
            set {
                base.UseDefaultValue = value;
            }
        }

        /// <summary>
        /// Stores the string as the default, so an empty reply then yields it with status OK.
        /// Reading without a default throws NullReferenceException.
        /// </summary>
        public string DefaultValue {
            get {
                return (string)DefaultValueWorker;
            }
            set {
                DefaultValueWorker = value;
            }
        }
        
        #region IDisposable Members

        /// <summary>
        /// base.Dispose runs in finally, so the base chain is released even if the local cleanup
        /// throws.
        /// </summary>
        protected sealed override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    FreeDisposableResources();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }

        #endregion
    }
}
