/*
 * Base for numeric prompt options; only derived classes in the same assembly can reach its
 * constructors. It makes the base input flags and UseDefaultValue public, and each read and write
 * is done under a lock on the instance. These locks nest with the ones the base members take,
 * which works because Monitor is reentrant for the same thread.
 */
using System.Threading;

namespace LanlaZa.EditorInput {
    public class PromptNumericalOptions : PromptEditorOptions {
        private void FreeDisposableResources() {
        }

        /// <summary>
        /// Passes both strings to the base, which parses them into a message and keywords. Nothing
        /// else needs setting up here.
        /// </summary>
        private protected PromptNumericalOptions(string messageAndKeywords, string globalKeywords)
            : base(messageAndKeywords, globalKeywords)
        {
        }
        private protected PromptNumericalOptions(string message) : base(message) {
        }
        #region Properties - Major

        public new bool AllowArbitraryInput {
            get {
                try {
                    Monitor.Enter(this);
                    return base.AllowArbitraryInput;
                }
                finally {
                    Monitor.Exit(this);
                }
            }
            set {
                try {
                    Monitor.Enter(this);
                    base.AllowArbitraryInput = value;
                }
                finally {
                    Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// True when bit 2 of the flags is clear. The setter throws InvalidOperationException on
        /// read-only options.
        /// </summary>
        public new bool AllowNegative {
            get {
                try {
                    Monitor.Enter(this);
                    return base.AllowNegative;
                }
                finally {
                    Monitor.Exit(this);
                }
            }
            set {
                try {
                    Monitor.Enter(this);
                    base.AllowNegative = value;
                }
                finally {
                    Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// False on a new instance, because bit 0 starts set. A default value or default keyword
        /// still lets an empty reply through at prompt time.
        /// </summary>
        public new bool AllowNone {
            get {
                try {
                    Monitor.Enter(this);
                    return base.AllowNone;
                }
                finally {
                    Monitor.Exit(this);
                }
            }
            set {
                try {
                    Monitor.Enter(this);
                    base.AllowNone = value;
                }
                finally {
                    Monitor.Exit(this);
                }
            }
        }
        public new bool AllowZero {
            get {
                try {
                    Monitor.Enter(this);
                    return base.AllowZero;
                }
                finally {
                    Monitor.Exit(this);
                }
            }
            set {
                try {
                    Monitor.Enter(this);
                    base.AllowZero = value;
                }
                finally {
                    Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Reads true exactly when a default is stored. Writing false discards the default, and
        /// writing true has no effect.
        /// </summary>
        public new bool UseDefaultValue {
            get {
                try {
                    Monitor.Enter(this);
                    return base.UseDefaultValue;
                }
                finally {
                    Monitor.Exit(this);
                }
            }
            set {
                try {
                    Monitor.Enter(this);
                    base.UseDefaultValue = value;
                }
                finally {
                    Monitor.Exit(this);
                }
            }
        }
        #endregion Properties - Major

        #region _IDisposable Members
        /// <summary>
        /// Local cleanup has nothing to free, but base.Dispose still runs from finally.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    FreeDisposableResources();
                } finally {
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
