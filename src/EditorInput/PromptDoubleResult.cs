/*
 * Carries the number from a double prompt, next to the status and string held by PromptResult.
 * DoIt builds it from the host return code, and EndInput may overwrite the value through SetValue
 * with the options' default. Every access to the value is locked on the instance.
 */
using System;
using System.Threading;

namespace LanlaZa.EditorInput {
    public sealed class PromptDoubleResult : PromptResult {
        private double m_value;

        private void FreeDisposableResources() {
        }
        
        /// <summary>
        /// Takes the raw host return code, while the other constructor takes a PromptStatus. If
        /// setup fails, the base part is disposed before the exception escapes.
        /// </summary>
        internal PromptDoubleResult(int retcode, string result, double value) : base(retcode, result) {
            bool bNoException = false;
            try {
                Monitor.Enter(this);
                m_value = value;
                Monitor.Exit(this);
                bNoException = true;
            }
            finally {
                if (!bNoException) {
                    base.Dispose(true);
                }
            }
        }
        internal PromptDoubleResult(PromptStatus status, string result, double value) : base(status, result) {
            bool bNoException = false;
            try {
                Monitor.Enter(this);
                m_value = value;
                Monitor.Exit(this);
                bNoException = true;
            }
            finally {
                if (!bNoException) {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// SetNullResult calls this with the options' boxed default. Anything other than a boxed
        /// double throws InvalidCastException.
        /// </summary>
        internal sealed override void SetValue(Object value) {
            try {
                Monitor.Enter(this);
                m_value = (double)value;
            }
            finally {
                Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Joins the base text and the value in parentheses. For example, base text S and value 2.5
        /// give (S,2.5) under a culture that uses '.' as its decimal separator. The provider
        /// decides how the number is written.
        /// </summary>
        public string ToString(IFormatProvider provider) {
            try {
                Monitor.Enter(this);
                var parameters = new object[2];
                parameters[0] = base.ToString(provider);
                parameters[1] = m_value;
                return string.Format(provider,"({0},{1})", parameters);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// With a null provider, string.Format uses the current culture.
        /// </summary>
        public sealed override string ToString() {
            return ToString(null);
        }
        public double Value {
            get {
                try {
                    Monitor.Enter(this);
                    return m_value;
                }
                finally {
                    Monitor.Exit(this);
                }
            }
        }
        #region IDisposable Members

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
