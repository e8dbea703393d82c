using System;
namespace LanlaZa.EditorInput {
    /// <summary>
    /// Reperesents a PromptNestedEntityOptions object used to query user for a nested entity.
    /// </summary>
    public sealed class PromptNestedEntityOptions :PromptEditorOptions
    {
    
      #region Constructors (2) 

      /// <summary>
      /// Initializes a new instance of the PromptNestedEntityOptions class,
      /// with the specified prompt string.
      /// </summary>
      /// <param name="message">Prompt string.</param>
      public PromptNestedEntityOptions(string message) : base(message) {
          // These constructors take no lock, unlike the property accessors of this class, and the
          // finally block is empty.
          try {
              m_useNonInteractivePickPoint = false;
          }
          finally {
          }
      }

        /// <summary>
        /// Initializes a new instance of the PromptNestedEntityOptions class,
        /// with the specified prompt string and the specified global keyword list.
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
        public PromptNestedEntityOptions(string messageAndKeywords,string globalKeywords)
        : base(
        messageAndKeywords,
        globalKeywords) {
            // Same default as the single-string constructor: the pick point is ignored until
            // UseNonInteractivePickPoint is set.
            try {
              m_useNonInteractivePickPoint = false;
          }
          finally {
          }
        }

        #endregion Constructors 

      #region Methods (1) 

        /// <summary>
        /// Asks for an entity at any depth, or takes the one at NonInteractivePickPoint; the
        /// result has its containers and the transform from its coordinates to the world's.
        /// </summary>
        protected internal override unsafe PromptResult DoIt() {
            int* name = stackalloc int[2];
            Teigha.Geometry.Point3d pick = NonInteractivePickPoint;
            double* point = stackalloc double[] { pick.X, pick.Y, pick.Z };
            double* transform = stackalloc double[16];
            sds_resbuf* containers = null;
            int status;
            fixed (char* prompt = BeginInput()) {
                status = Module1.icedNEntSelP(prompt, name, point, UseNonInteractivePickPoint ? 1 : 0, (sds_matrix*)transform, &containers);
            }
            var ids = new System.Collections.Generic.List<Teigha.DatabaseServices.ObjectId>();
            for (sds_resbuf* rb = containers; rb != null; rb = Module1.ResbufNext(rb))
                ids.Add(Module1.SdsNameToObjectId((int*)Module1.ResbufValue(rb)));
            Module1.icutRelRb(containers);
            double[] matrix = new double[16];
            for (int i = 0; i < 16; i++)
                matrix[i] = transform[i];
            PromptResult answer = new PromptResult(status, KeywordOf(status));
            return EndInput(new PromptNestedEntityResult(answer.Status, answer.StringResult, Module1.SdsNameToObjectId(name), ToPoint3d(point), new Teigha.Geometry.Matrix3d(matrix), ids.ToArray()));
        }

        #endregion Methods 

      #region Fields (2) 

        private Boolean m_useNonInteractivePickPoint;
      /// <summary>
      /// Starts as a default Point3d, which is the origin, until NonInteractivePickPoint is set.
      /// </summary>
      private Teigha.Geometry.Point3d m_nonInteractivePickPoint;

        #endregion Fields 

        #region Properties (3) 

        /// <summary>
        /// Gets or sets a value indicating whether queries of this type may return
        /// an empty selection.
        /// </summary>
        public Boolean AllowNone
        {
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]get {
            try {
               System.Threading.Monitor.Enter(this);
               return base.AllowNone;
            }
            finally {System.Threading.Monitor.Exit(this);}
            }

            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
            set {
            try {
               System.Threading.Monitor.Enter(this);
               base.AllowNone = value;
            }
            finally {System.Threading.Monitor.Exit(this);}
            }
        }

        /// <summary>
        /// Gets or sets the non-interactive pick point to be used to select the nested object
        /// when the <see cref="UseNonInteractivePickPoint" /> property is set to true.
        /// </summary>
        /// <remarks>This point is in WCS coordinate space.</remarks>
        public Teigha.Geometry.Point3d NonInteractivePickPoint
        {
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]get {
               try {
                  System.Threading.Monitor.Enter(this);
                  return m_nonInteractivePickPoint;
               }
               finally {
                  System.Threading.Monitor.Exit(this);
               }
            }

            // Stored in WCS coordinates. This setter does not call throwIfReadOnly.
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]set {
               try {
                  System.Threading.Monitor.Enter(this);
                  m_nonInteractivePickPoint = value;
               }
               finally {
                  System.Threading.Monitor.Exit(this);
               }
            }

         }

        /// <summary>
        /// Gets or sets a value indicating whether a non-interactive pick point should be used.
        /// </summary>
        /// <remarks>
        /// If this property is set to true and the value of the <see cref="NonInteractivePickPoint" />
        /// property is not set, the object on the edge of the bounding box will be selected.  
        /// If this property is set to false, the <see cref="NonInteractivePickPoint" /> property is ignored.
        /// Default value is false.
        /// </remarks>
        public Boolean UseNonInteractivePickPoint
        {
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]get {
               try {
                  System.Threading.Monitor.Enter(this);
                   return m_useNonInteractivePickPoint;
               }
               finally {
                  System.Threading.Monitor.Exit(this);
               }
            }

            // This setter does not call throwIfReadOnly, unlike the setters in
            // PromptCornerOptions.
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]set {
               try {
                  System.Threading.Monitor.Enter(this);
                  m_useNonInteractivePickPoint = value;
               }
               finally {
                  System.Threading.Monitor.Exit(this);
               }
            }
        }

        #endregion Properties 
    }
}
