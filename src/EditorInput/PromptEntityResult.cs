using System;
namespace LanlaZa.EditorInput {
    /// <summary>
    /// Represents the results from input obtained after calling GetEntity or GetNestedEntity method.
    /// </summary>
    public class PromptEntityResult :PromptResult
    {
    /// <summary>
    /// Holds no managed resources of its own; kept so Dispose(true) has one place to release them.
    /// </summary>
    private void ReleaseManaged() {
    }
        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the PromptEntityResult class.
        /// </summary>
        /// <param name="status">The status returned by getentity.</param>
        /// <param name="result">The string value entered by the user.</param>
        /// <param name="value">The entity value selected by the user.</param>
        /// <param name="pickPoint">The point at which the entity was selected.</param>
        internal PromptEntityResult(
        PromptStatus status,
        string result,
        Teigha.DatabaseServices.ObjectId value,
        Teigha.Geometry.Point3d pickPoint) : base(status, result) {
            // Both fields are set under one lock, so a reader never sees a new ObjectId with an
            // old pick point.
            try {
            System.Threading.Monitor.Enter(this);
            m_value=value;
            m_pickPoint=pickPoint;
            }
            finally {
               System.Threading.Monitor.Exit(this);
            }
        }

        #endregion Constructors 

        #region Fields (2) 

        private Teigha.DatabaseServices.ObjectId m_value;
      private Teigha.Geometry.Point3d m_pickPoint;

        #endregion Fields 

        #region Methods (2) 

        // Public Methods (2) 

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public string ToString(IFormatProvider provider)
        {
            try {
            System.Threading.Monitor.Enter(this);
            // The fields are copied while the lock is held so that the id and the point come from
            // the same state.
            Teigha.DatabaseServices.ObjectId objVal = m_value;
            Teigha.Geometry.Point3d ptVal = m_pickPoint;
            Object[] objs={ base.ToString(provider), objVal, ptVal};
            // Output reads "(base,id,point)"; a null provider means the current culture.
            return String.Format(provider,"({0},{1},{2})", objs);
            }
            finally {
            System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Not sealed, so PromptNestedEntityResult can override it.
        /// </summary>
        public override string ToString() {
            return ToString(null);
        }

        #endregion Methods 

        #region Properties (2) 

        /// <summary>
        /// Gets the ObjectId of the entity selected by the user.
        /// </summary>
        public Teigha.DatabaseServices.ObjectId ObjectId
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

        /// <summary>
        /// Gets the point at which entity was selected.
        /// </summary>
        public Teigha.Geometry.Point3d PickedPoint
        {
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]get {
          try {
             System.Threading.Monitor.Enter(this);
             return m_pickPoint;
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
        protected override void Dispose(Boolean disposing) {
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
