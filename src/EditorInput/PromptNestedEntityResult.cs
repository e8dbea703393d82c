using System;
namespace LanlaZa.EditorInput {
    /// <summary>
    /// Represents the results from input obtained after calling getnestedentity method.
    /// </summary>
    public sealed class PromptNestedEntityResult :PromptEntityResult
    {

        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the PromptNestedEntityResult class.
        /// </summary>
        /// <param name="status">The status returned by getnestedentity.</param>
        /// <param name="result">The string value entered by the user.</param>
        /// <param name="value">The entity value selected by the user.</param>
        /// <param name="pickPoint">The point at which the entity was selected.</param>
        /// <param name="mat">The transformation matrix.</param>
        /// <param name="containers">Containers selected by the user.</param>
        internal PromptNestedEntityResult(
        PromptStatus status,
        string result,
        Teigha.DatabaseServices.ObjectId value,
        Teigha.Geometry.Point3d pickPoint,
        Teigha.Geometry.Matrix3d mat,
        Teigha.DatabaseServices.ObjectId[] containers) : base(status, result, value, pickPoint) {
           // Set without a lock, like the base fields, since the object is still being built. The
           // array is stored as passed, not copied.
           try {
              m_mat=mat;
              m_containers = containers;
           }
           finally {
           }
        }

        #endregion Constructors 

        #region Fields (2) 

        /// <summary>
        /// May be null if the caller passed null; ToString(provider) would then throw
        /// NullReferenceException.
        /// </summary>
        private Teigha.DatabaseServices.ObjectId[] m_containers;
        private Teigha.Geometry.Matrix3d m_mat;

        #endregion Fields 

        #region Methods (3) 

        // Public Methods (3) 

        /// <summary>
        /// Gets the containers from the selected sub entity.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public Teigha.DatabaseServices.ObjectId[] GetContainers()
        {
          // Returns the stored array itself, not a copy, so a caller who changes it changes this
          // result.
          try {
             System.Threading.Monitor.Enter(this);
             return m_containers;
          }
          finally {
             System.Threading.Monitor.Exit(this);
          }
         }        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public sealed override string ToString()
        {
          try {
             System.Threading.Monitor.Enter(this);
             // The null is a provider argument and resolves to ToString(IFormatProvider), which
             // takes the same Monitor lock again; Monitor locks are reentrant, so this does not
             // deadlock.
             return ToString(null);
          }
          finally {
             System.Threading.Monitor.Exit(this);
          }
         }        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public string ToString(IFormatProvider provider)
        {
            try {
            System.Threading.Monitor.Enter(this);
            // Arrays do not override ToString, so the third part shows the array's type name, not
            // the ids in it.
            Object[] objs={ base.ToString(provider), m_mat.ToString(provider), m_containers.ToString()};
            return String.Format(provider,"({0},{1},{2})", objs);
            }
            finally {
            System.Threading.Monitor.Exit(this);
            }
        }

        #endregion Methods 

        #region Properties (1) 

        /// <summary>
        /// Gets the transformation matrix.
        /// </summary>
        public Teigha.Geometry.Matrix3d Transform
        {
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]get {
          try {
             System.Threading.Monitor.Enter(this);
             return m_mat;
          }
          finally {
             System.Threading.Monitor.Exit(this);
          }
         }
        }

        #endregion Properties 
    }
}
