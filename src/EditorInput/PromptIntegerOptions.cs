using System;
namespace LanlaZa.EditorInput {
    /// <summary>
    /// Reperesents a PromptIntegerOptions object used to query user for an integer number.
    /// </summary>
    public sealed class PromptIntegerOptions :PromptNumericalOptions
    {
    /// <summary>
    /// Holds no managed resources of its own; kept so Dispose(true) has one place to release them.
    /// </summary>
    private void ReleaseManaged() {
    }
        #region Constructors (3) 

        /// <summary>
        /// Initializes a new instance of the PromptIntegerOptions class, with
        /// the specified prompt string and the specified global keyword list
        /// and upper and lower limits.
        /// </summary>
        /// <param name="messageAndKeywords">Prompt string and Special keyword list.</param>
        /// <param name="globalKeywords">Global Keyword list.</param>
        /// <param name="lowerLimit">Lower limit on integer amount.</param>
        /// <param name="upperLimit">Upper limit on integer amount.</param>
        /// <remarks>
        /// messageAndKeywords string contains the prompt string separated by [] with
        /// all the special keyword values that go with the prompt.
        /// Keywords should be separated by "/". If a keyword supports an abbreviated value,
        /// use the abbreviated character/s inside same [] box as the keyword.
        /// Use abbreviations first and followed by keyword.
        /// ex. "Choose color[ByLayer/ByBlock]" --will not have abbreviations.
        /// "Choose color[Color/L/B]" --will have abbreviations for ByLayer and ByBlock
        ///
        /// globalKeywords string contains the keyword values separated by "/". These
        /// keywords should match the ones in the messageAndKeywords.
        /// </remarks>
        public PromptIntegerOptions(
        string messageAndKeywords,
        string globalKeywords,
        int lowerLimit,
        int upperLimit)
        : base(
        messageAndKeywords,
        globalKeywords) {
            // The limits are stored as given; nothing here checks that lowerLimit is not greater
            // than upperLimit.
            try {
            System.Threading.Monitor.Enter(this);
            m_lowerLimit=lowerLimit;
            m_upperLimit=upperLimit;
            }
            finally {
               System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Initializes a new instance of the PromptIntegerOptions class, with the specified
        /// prompt string and the specified global keyword list.
        /// </summary>
        /// <param name="messageAndKeywords">Prompt string and Special keyword list.</param>
        /// <param name="globalKeywords">Global Keyword list.</param>
        /// <remarks>
        /// messageAndKeywords string contains the prompt string separated by [] with
        /// all the special keyword values that go with the prompt.
        /// Keywords should be separated by "/". If a keyword supports an abbreviated value,
        /// use the abbreviated character/s inside same [] box as the keyword.
        /// Use abbreviations first and followed by keyword.
        /// ex. "Choose color[ByLayer/ByBlock]" --will not have abbreviations.
        /// "Choose color[Color/L/B]" --will have abbreviations for ByLayer and ByBlock
        ///
        /// globalKeywords string contains the keyword values separated by "/". These
        /// keywords should match the ones in the messageAndKeywords.
        /// </remarks>
        public PromptIntegerOptions(string messageAndKeywords, string globalKeywords)
        : base(
        messageAndKeywords,
        globalKeywords) {
             try {
             System.Threading.Monitor.Enter(this);
             // With no limits given, the range covers every Int32, from -2147483648 to 2147483647.
             m_lowerLimit=int.MinValue;
             m_upperLimit=int.MaxValue;
            }
            finally {
               System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Initializes a new instance of the PromptIntegerOptions class, with
        /// the specified prompt string.
        /// </summary>
        /// <param name="message">Prompt string.</param>
        public PromptIntegerOptions(string message) : base(message) {
        try {
               System.Threading.Monitor.Enter(this);
               // Same full Int32 range as the keyword constructor, so both constructors without
               // limits behave alike.
               m_lowerLimit=int.MinValue;
               m_upperLimit=int.MaxValue;
            }
            finally {
               System.Threading.Monitor.Exit(this);
            }
        }

        #endregion Constructors 

        #region Methods (1) 

        /// <summary>
        /// Asks for an integer; one outside LowerLimit to UpperLimit is refused and asked again.
        /// </summary>
        protected internal override unsafe PromptResult DoIt() {
            for (;;) {
                int value = 0;
                int status;
                fixed (char* prompt = BeginInput()) {
                    status = (int)Module1.icedGetInt(prompt, &value);
                }
                if (status == (int)Icad.PromptStatus.RTNORM && (value < LowerLimit || value > UpperLimit)) {
                    Refuse(String.Format("Value must be between {0} and {1}.", LowerLimit, UpperLimit));
                    continue;
                }
                return EndInput(new PromptIntegerResult(status, KeywordOf(status), value));
            }
        }

        #endregion Methods 

        #region Fields (2) 

        private int m_lowerLimit;
        private int m_upperLimit;

        #endregion Fields 

        #region Properties (5) 

        /// <summary>
        /// Gets or sets the default integer number associated with this options object.
        /// </summary>
        public int DefaultValue {
           [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]get {
                  try {
                     System.Threading.Monitor.Enter(this);
                     // The unbox cast needs a boxed int in DefaultValueWorker; a boxed double or
                     // other type throws InvalidCastException.
                     return (int) DefaultValueWorker;
                  }
                  finally {
                     System.Threading.Monitor.Exit(this);
                  }
               }

            // A value outside LowerLimit to UpperLimit is not rejected here.
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]set {
                  try {
                     System.Threading.Monitor.Enter(this);
                     DefaultValueWorker = value;
                  }
                  finally {
                     System.Threading.Monitor.Exit(this);
                  }
               }
        }

        /// <summary>
        /// Gets or sets the lower limit for this options object.
        /// </summary>
        public int LowerLimit {
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]get {
                  try {
                     System.Threading.Monitor.Enter(this);
                     return m_lowerLimit;
                  }
                  finally {
                     System.Threading.Monitor.Exit(this);
                  }
               }

            // Not checked against UpperLimit, and unlike the setters in other option classes this
            // one does not call throwIfReadOnly.
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]set {
                  try {
                     System.Threading.Monitor.Enter(this);
                     m_lowerLimit = value;
                  }
                  finally {
                     System.Threading.Monitor.Exit(this);
                  }
               }
           }

        /// <summary>
        /// Gets or sets the upper limit for this options object.
        /// </summary>
        public int UpperLimit {
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]get {
                  try {
                     System.Threading.Monitor.Enter(this);
                     return m_upperLimit;
                  }
                  finally {
                     System.Threading.Monitor.Exit(this);
                  }
               }

            // Not checked against LowerLimit and does not call throwIfReadOnly.
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]set {
                  try {
                     System.Threading.Monitor.Enter(this);
                     m_upperLimit = value;
                  }
                  finally {
                     System.Threading.Monitor.Exit(this);
                  }
               }
           }

        #endregion Properties 

        #region Protected Methods (1) 

        /// <summary>
        /// See <see cref="PromptNumericalOptions.Dispose(bool)" /> for details.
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
