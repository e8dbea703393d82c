using System;
namespace LanlaZa.EditorInput {
    /// <summary>
    /// Represents the PromptCornerOptions object.
    /// </summary>
    public class PromptCornerOptions :PromptEditorOptions
    {
    /// <summary>
    /// Holds no managed resources of its own; kept so Dispose(true) has one place to release them.
    /// </summary>
    private void ReleaseManaged() {
    }
        #region Constructors (3) 

        /// <summary>
        /// Initializes a new instance of the PromptCornerOptions class,
        /// with the specified prompt string and the specified global keyword list.
        /// </summary>
        /// <param name="messageAndKeywords">
        /// Prompt string and Special keyword list.
        /// </param>
        /// <param name="globalKeywords">Global Keyword list.</param>
        /// <param name="basePoint">
        /// Base point for this prompt object.
        /// </param>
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
        public PromptCornerOptions(
        string messageAndKeywords,
        string globalKeywords,
        Teigha.Geometry.Point3d basePoint) :
        base(
        messageAndKeywords,
        globalKeywords) {
            // The base point is stored as given; only PromptPointOptions constructs without one.
            try {
            System.Threading.Monitor.Enter(this);
            m_basePoint=basePoint;
            }
            finally {
            System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Initializes a new instance of the PromptCornerOptions class, with
        /// the specified prompt string and base point.
        /// </summary>
        /// <param name="message">Prompt string.</param>
        /// <param name="basePoint">
        /// Base point for this prompt object.
        /// </param>
        public PromptCornerOptions(string message, Teigha.Geometry.Point3d basePoint) : base(message) {
            // Same as the keyword constructor, but without global keywords.
            try {
            System.Threading.Monitor.Enter(this);
            m_basePoint=basePoint;
            }
            finally {
            System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// For prompts without a base point, such as PromptPointOptions.
        /// </summary>
        protected PromptCornerOptions(string message) : base(message) {
        }

        #endregion Constructors 

        #region Fields (1) 

        private Teigha.Geometry.Point3d m_basePoint;

        #endregion Fields 

        #region Properties (5) 

        /// <summary>
        /// Gets or sets a value indicating whether queries of this type may return
        /// arbitrary keywords and input that can not be resolved as a point can be
        /// returned as keyword w/o invalid point message.
        /// </summary>
        public Boolean AllowArbitraryInput
        {
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]get {
            try {
               System.Threading.Monitor.Enter(this);
               return base.AllowArbitraryInput;
            }
            finally {System.Threading.Monitor.Exit(this);}
            }

            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
            set {
            try {
               System.Threading.Monitor.Enter(this);
               // In every setter of this class the read-only check comes before the write, so a
               // read-only object is left unchanged.
               throwIfReadOnly();
               base.AllowArbitraryInput = value;
            }
            finally {System.Threading.Monitor.Exit(this);}
            }
        }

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
               throwIfReadOnly();
               base.AllowNone = value;
            }
            finally {System.Threading.Monitor.Exit(this);}
            }
        }

        /// <summary>
        /// Gets or sets the base point of this prompt object.
        /// </summary>
        public Teigha.Geometry.Point3d BasePoint {
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]get {
             try {
                System.Threading.Monitor.Enter(this);
                return m_basePoint;
             }
             finally {
                System.Threading.Monitor.Exit(this);
             }
            }

            // Throws if the options object is read-only; the old base point is kept.
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]set {
              try {
                 System.Threading.Monitor.Enter(this);
                 throwIfReadOnly();
                 m_basePoint = value;
              }
              finally {
                 System.Threading.Monitor.Exit(this);
              }
           }
        }

        /// <summary>
        /// Gets or sets a value indicating whether point should be limit checked.
        /// </summary>
        public Boolean LimitsChecked
        {
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]get {
            try {
               System.Threading.Monitor.Enter(this);
               return base.LimitsChecked;
            }
            finally {System.Threading.Monitor.Exit(this);}
            }

            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
            set {
            try {
               System.Threading.Monitor.Enter(this);
               throwIfReadOnly();
               base.LimitsChecked = value;
            }
            finally {System.Threading.Monitor.Exit(this);}
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether dashed lines are being drawn.
        /// </summary>
        public Boolean UseDashedLine
        {
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]get {
            try {
               System.Threading.Monitor.Enter(this);
               return base.UseDashedLine;
            }
            finally {System.Threading.Monitor.Exit(this);}
            }

            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
            set {
            try {
               System.Threading.Monitor.Enter(this);
               throwIfReadOnly();
               base.UseDashedLine = value;
            }
            finally {System.Threading.Monitor.Exit(this);}
            }
        }

        #endregion Properties 

        #region Methods (2) 

        /// <summary>
        /// Asks for the opposite corner of a rectangle from the base point.
        /// </summary>
        protected internal override PromptResult DoIt() {
            return AskPoint(true, true);
        }

        /// <summary>
        /// Asks the host for a corner, or for a point with a rubber band from the base point when
        /// useBasePoint is set.
        /// </summary>
        private protected unsafe PromptResult AskPoint(Boolean corner, Boolean useBasePoint) {
            Teigha.Geometry.Point3d basePoint = BasePoint;
            double* from = stackalloc double[] { basePoint.X, basePoint.Y, basePoint.Z };
            double* point = stackalloc double[3];
            OdGePoint3d* pFrom = useBasePoint ? (OdGePoint3d*)from : null;
            int status;
            fixed (char* prompt = BeginInput()) {
                status = (int)(corner ? Module1.icedGetCorner(pFrom, prompt, (OdGePoint3d*)point) : Module1.icedGetPoint(pFrom, prompt, (OdGePoint3d*)point));
            }
            return EndInput(new PromptPointResult(status, KeywordOf(status), ToPoint3d(point)));
        }

        #endregion Methods 

        #region Protected Methods (1) 

        /// <summary>
        /// See <see cref="PromptEditorOptions.Dispose(bool)" /> for details.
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
