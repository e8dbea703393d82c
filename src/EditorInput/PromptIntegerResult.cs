using System;
namespace LanlaZa.EditorInput {
    /// <summary>
    /// Represents the results from input obtained after calling getinteger method.
    /// </summary>
    public sealed class PromptIntegerResult :PromptResult
    {
    /// <summary>
    /// Holds no managed resources of its own; kept so Dispose(true) has one place to release them.
    /// </summary>
    private void ReleaseManaged() {
    }
        #region Constructors (1) 

        /// <summary>
        /// Overload that takes a raw return code; the other constructor takes a PromptStatus and
        /// stores the value the same way.
        /// </summary>
        internal PromptIntegerResult(int retcode, string stringResult, int value) : base(retcode, stringResult) {
            try {
                System.Threading.Monitor.Enter(this);
                m_value=value;
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }      	/// <summary>
        /// Initializes a new instance of the PromptIntegerResult class.
        /// </summary>
        /// <param name="status">The status returned by getinteger.</param>
        /// <param name="result">The string value entered by the user.</param>
        /// <param name="value">The numerical value entered by the user.</param>
        internal PromptIntegerResult(PromptStatus status, string result, int value) : base(status, result) {
            try {
            System.Threading.Monitor.Enter(this);
                m_value=value;
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        #endregion Constructors 

        #region Fields (1) 

        private int m_value;

        #endregion Fields 

        #region Methods (3) 

        // Internal Methods (1) 

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        internal sealed override void SetValue(object value) {
            try {
               System.Threading.Monitor.Enter(this);
               // The caller must pass a boxed Int32; a boxed long, short or null throws here and
               // leaves m_value unchanged.
               m_value=(int) value;
            }
            finally {
               System.Threading.Monitor.Exit(this);
            }
        }

        // Public Methods (2) 

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public string ToString(IFormatProvider provider)
        {
            try {
            System.Threading.Monitor.Enter(this);
            // Output reads "(base,value)", for example "(status text,5)"; the provider applies to
            // both parts.
            Object[] objs={ base.ToString(provider), m_value};
            return String.Format(provider,"({0},{1})", objs);
            }
            finally {
            System.Threading.Monitor.Exit(this);
            }
        }

        public sealed override string ToString() {
            // A null provider makes String.Format use the current culture.
            return ToString(null);
        }

        #endregion Methods 

        #region Properties (1) 

        /// <summary>
        /// Gets the integer value contained in this result object.
        /// </summary>
        public int Value
        {
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]get {
            try {
               System.Threading.Monitor.Enter(this);
               return m_value;
            }
            finally {
               System.Threading.Monitor.Exit(this);
            }
            }

        }

        #endregion Properties 

        #region Protected Methods (1) 

        /// <summary>
        /// See <see cref="PromptResult.Dispose(bool)" /> for details.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose(Boolean disposing) {
            // The finally makes the base dispose run even if ReleaseManaged throws.
            if (disposing) {
            try {
                ReleaseManaged();
            }
            finally {
                base.Dispose(true);
            }
            }

            else
            base.Dispose(false);

      }

        #endregion Protected Methods 
    }
}
