using System;
namespace LanlaZa.EditorInput {
    /// <summary>
    /// Reperesents a PromptPointOptions object used to query user for a point.
    /// </summary>
    public sealed class PromptPointOptions :PromptCornerOptions
    {
    /// <summary>
    /// Holds no managed resources of its own; kept so Dispose(true) has one place to release them.
    /// </summary>
    private void ReleaseManaged() {
    }
        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the PromptPointOptions class, with the specified prompt string.
        /// </summary>
        public PromptPointOptions(string message) : base(message) {
        }

        #endregion Constructors 

        #region Fields (1) 

        /// <summary>
        /// Defaults to false, so no elastic line is drawn until UseBasePoint is set.
        /// </summary>
        private Boolean m_useBasePoint;

        #endregion Fields 

        #region Properties (1) 

        /// <summary>
        /// Gets or sets a value indicating whether to draw elastic line between
        /// the basepoint and the current cusor position.
        /// </summary>
        /// <remarks>
        /// If no base point is set, elastic line is shown between the start of the
        /// UCS and the current cursor position. Default value is false.
        /// </remarks>
        public Boolean UseBasePoint
        {
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]get {
                try {
                   System.Threading.Monitor.Enter(this);
                    return m_useBasePoint;
                }
                finally {
                   System.Threading.Monitor.Exit(this);
                }
            }

            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]set {
                try {
                   System.Threading.Monitor.Enter(this);
                   // Throws if the options object is read-only; the flag is then left unchanged.
                   throwIfReadOnly();
                   m_useBasePoint = value;
                }
                finally {
                 System.Threading.Monitor.Exit(this);
                 }
            }
        }

        #endregion Properties 

        #region Methods (1) 

        /// <summary>
        /// Asks for a point.
        /// </summary>
        protected internal override PromptResult DoIt() {
            return AskPoint(false, UseBasePoint);
        }

        #endregion Methods 

        #region Protected Methods (1) 

        /// <summary>
        /// See <see cref="PromptCornerOptions.Dispose" /> for details.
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
