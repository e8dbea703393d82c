/*
 * PromptPointResult holds the point from a point or corner prompt, next to the status and keyword
 * string kept by PromptResult. AskPoint in PromptCornerOptions builds it from the host's raw int
 * status, the keyword for that status and the point converted from its three-double buffer, then
 * passes it to EndInput. Each read and write of the stored point takes the instance's monitor.
 */
using System;
namespace LanlaZa.EditorInput {
    /// <summary>
    /// Represents the results from input obtained after calling getpoint method.
    /// </summary>
    public sealed class PromptPointResult :PromptResult
    {
    		/// <summary>
    		/// Has no body; Dispose(true) calls it before handing over to the base class.
    		/// </summary>
    		private void ReleaseManaged() 	{	}

    #region Constructors (2) 

    /// <summary>
    /// This overload takes the host's status as a plain int, as AskPoint passes it; the one below
    /// takes a PromptStatus value.
    /// </summary>
    internal PromptPointResult(
    int retcode,
    string result,
    Teigha.Geometry.Point3d value) : base(retcode, result) {
            try {
            	System.Threading.Monitor.Enter(this);
            	m_value=value;
            }
            finally {
               System.Threading.Monitor.Exit(this);
            }
    }

    /// <summary>
    /// Initializes a new instance of the PromptPointResult class.
    /// </summary>
    /// <param name="status">The status returned by getpoint.</param>
    /// <param name="result">The string value entered by the user.</param>
    /// <param name="value">The point entered by the user.</param>
    internal PromptPointResult(
    PromptStatus status,
    string result,
    Teigha.Geometry.Point3d value) : base(status, result) {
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

    /// <summary>
    /// Stored whatever the status is, since AskPoint passes its point buffer even when the host
    /// returns a keyword or cancel status.
    /// </summary>
    private Teigha.Geometry.Point3d m_value;

    #endregion Fields 

        #region Methods (2) 

        // Internal Methods (1) 

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        internal sealed override void SetValue(object value) {
         try {
            System.Threading.Monitor.Enter(this);
            // The unboxing cast throws InvalidCastException unless value is a boxed Point3d, and
            // NullReferenceException for null.
            m_value = (Teigha.Geometry.Point3d) value;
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
            // The base text comes first, so a result prints as "(base,point)"; a null provider, as
            // ToString() passes, formats with the current culture.
            Object[] objs={ base.ToString(provider), m_value};
            return String.Format(provider,"({0},{1})", objs);
            }
            finally {
            System.Threading.Monitor.Exit(this);
            }
        }        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public sealed override string ToString() {
            try {
            System.Threading.Monitor.Enter(this);
            // Monitor locks are reentrant, so taking the same lock again in ToString(provider) on
            // this thread does not block.
            return this.ToString(null);
            }
            finally {
            System.Threading.Monitor.Exit(this);
            }
        }

        #endregion Methods 

        #region Properties (1) 

        /// <summary>
        /// Gets the point value contained in this result object.
        /// </summary>
        public Teigha.Geometry.Point3d Value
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
            // base.Dispose runs in finally, so the base still releases its state if ReleaseManaged
            // throws.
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
