using Runtime=LanlaZa.Runtime;
using System;
namespace LanlaZa.EditorInput {
    /// <summary>
    /// Reperesents a PromptDoubleOptions object used to query user for a non-integer number.
    /// </summary>
    public sealed class PromptDoubleOptions :PromptNumericalOptions
    {
    /// <summary>
    /// Holds no managed resources of its own; kept so Dispose(true) has one place to release them
    /// before calling the base.
    /// </summary>
    private void ReleaseManaged() {
    }
        #region Methods (2) 

        /// <summary>
        /// Gets the default value string associated with this options object.
        /// </summary>
        /// <returns>
        /// DefaultValue string associated with this options object.
        /// </returns>
        protected internal sealed override string GetDefaultValueString() {
            // The unbox cast needs a boxed double in DefaultValueWorker; a boxed int or any other
            // type throws InvalidCastException here.
            double val = (double) DefaultValueWorker;
            // Always formats as a decimal distance whatever the drawing's unit setting is; -1 is
            // passed as the precision argument.
            return LanlaZa.Runtime.Converter.DistanceToString(val, LanlaZa.Runtime.DistanceUnitFormat.Decimal, -1);
        }

        /// <summary>
        /// Asks for a number.
        /// </summary>
        protected internal override unsafe PromptResult DoIt() {
            double value = 0.0;
            int status;
            fixed (char* prompt = BeginInput()) {
                status = (int)Module1.icedGetReal(prompt, &value);
            }
            return EndInput(new PromptDoubleResult(status, KeywordOf(status), value));
        }

        #endregion Methods 

        #region Constructors (2) 

        // Public Constructors (2) 

        /// <summary>
        /// Initializes a new instance of the PromptDoubleOptions class, with the specified prompt string
        /// and the specified global keyword list.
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
        /// <exception cref="System.InvalidOperationException">
        /// Thrown if more globalKeywords are added than allowed.
        /// </exception>
        public PromptDoubleOptions(string messageAndKeywords, string globalKeywords)
            : base(messageAndKeywords, globalKeywords) {
        }

        /// <summary>
        /// Initializes a new instance of the PromptDoubleOptions class, with the specified prompt string.
        /// </summary>
        /// <param name="message">Prompt string.</param>
        public PromptDoubleOptions(string message) : base(message) {
        }

        #endregion Constructors 

        #region Properties (2) 

        /// <summary>
        /// Gets or sets the default number value associated with this options object.
        /// </summary>
        public double DefaultValue {
            // Reads take the same lock on this as writes, so a read never overlaps a write to the
            // default.
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]get {
                  try {
                     System.Threading.Monitor.Enter(this);
                     return (double) DefaultValueWorker;
                  }
                  finally {
                     System.Threading.Monitor.Exit(this);
                  }
               }

            // Storing a double boxes it, which is the type the getter and GetDefaultValueString
            // unbox.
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

        #endregion Properties 

        #region Protected Methods (1) 

        /// <summary>
        /// See <see cref="PromptEditorOptions.Dispose(bool)" /> for details.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose(Boolean disposing) {
            // The finally makes the base dispose run even if ReleaseManaged throws; on the
            // finalizer path only the base is called.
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
