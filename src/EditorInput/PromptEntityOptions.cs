using System;
using System.Collections;

namespace LanlaZa.EditorInput {
    /// <summary>
    /// Reperesents a PromptEntityOptions object used to query user for an entity.
    /// </summary>
    public class PromptEntityOptions :PromptEditorOptions
    {
    /// <summary>
    /// Holds no managed resources of its own; kept so Dispose(true) has one place to release them.
    /// </summary>
    private void ReleaseManaged() {
    }
        #region Constructors (2) 

        /// <summary>
        /// Initializes a new instance of the PromptEntityOptions class,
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
        /// <exception cref="System.InvalidOperationException">
        /// Thrown if more globalKeywords are added than allowed.
        /// </exception>
        public PromptEntityOptions(string messageAndKeywords,string globalKeywords)
        : base(
        messageAndKeywords,
        globalKeywords) {
          // Objects on locked layers are refused unless AllowObjectOnLockedLayer is set later.
          try {
             System.Threading.Monitor.Enter(this);
             m_allowObjectOnLockedLayer = false;
          }
          finally {
             System.Threading.Monitor.Exit(this);
          }
        }

        /// <summary>
        /// Initializes a new instance of the PromptEntityOptions class,
        /// with the specified prompt string.
        /// </summary>
        /// <param name="message">Prompt string.</param>
        public PromptEntityOptions(string message) : base(message) {
          try {
             System.Threading.Monitor.Enter(this);
             m_allowObjectOnLockedLayer = false;
          }
          finally {
             System.Threading.Monitor.Exit(this);
          }
        }

        #endregion Constructors 

        #region Fields (3) 

        /// <summary>
        /// Stays null until the first AddAllowedClass call, so code reading it must handle null.
        /// </summary>
        private System.Collections.ArrayList m_allowedClasses;
        private Boolean m_allowObjectOnLockedLayer;
        private string m_rejectMessage;

        #endregion Fields 

        #region Methods (5) 

        // Public Methods (3) 

        /// <summary>
        /// Adds an allowed entity type to the existing collection of allowed entity types.
        /// </summary>
        /// <param name="type">The type of entity.</param>
        /// <param name="exactMatch">
        /// A value indicating whether the match must be exact.
        /// </param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public void AddAllowedClass(Type type, Boolean exactMatch) {
         // Order of checks: the read-only check comes first, then the reject message check, and
         // only then is the list changed.
         try {
            System.Threading.Monitor.Enter(this);
            throwIfReadOnly();
            // SetRejectMessage must have been called before this; an empty string is enough, only
            // null throws.
            if (m_rejectMessage == null)
                throw new InvalidOperationException("Use SetRejectMessage first."); // Do not localize
            int n;
            AllowedClass ac;
            // Classes are matched by the native RXClass pointer, not by the managed Type, so two
            // Types that map to one RXClass count as the same class.
            Teigha.Runtime.RXClass rxtype = Teigha.Runtime.RXObject.GetClass(type);
            if (m_allowedClasses == null)
               m_allowedClasses = new ArrayList();

            for (n = 0; n < m_allowedClasses.Count; n++) {
               ac = (AllowedClass) m_allowedClasses[n];
               // A class added twice is not stored twice; the second call only updates ExactMatch,
               // so each RXClass appears at most once.
               if (ac.ClassToMatch.UnmanagedObject == rxtype.UnmanagedObject)
                  {
                  ac.ExactMatch=exactMatch;
                  return;
                  }
               }     //existing types updated, otherwise new type added
            m_allowedClasses.Add(new AllowedClass(rxtype, exactMatch));
         }
         finally {System.Threading.Monitor.Exit(this);}
        }

        /// <summary>
        /// Removes the specified entity type from the existing collection
        /// of allowed entity types.
        /// </summary>
        /// <param name="type">The type of entity.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public void RemoveAllowedClass(Type type){
         try {
            System.Threading.Monitor.Enter(this);
            throwIfReadOnly();
            // When no class was ever added the list is null, and this call does nothing.
            if (m_allowedClasses != null) {     //do nothing if allowedclasses null
                  Teigha.Runtime.RXClass rxtype = Teigha.Runtime.RXObject.GetClass(type);
                  for (int n = 0; n < m_allowedClasses.Count; n++)
                     if (((AllowedClass) m_allowedClasses[n]).ClassToMatch.UnmanagedObject == rxtype.UnmanagedObject)
                        m_allowedClasses.RemoveAt(n);     //remove the matching type, stored at most once
            }
         }
         finally {    System.Threading.Monitor.Exit(this);}
      }

        /// <summary>
        /// Sets the message to use when the optional validity checker
        /// reject a selection candidate.
        /// </summary>
        /// <param name="message">The reject message.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public void SetRejectMessage(string message) {
           try {
              System.Threading.Monitor.Enter(this);
              // Passing null is accepted, but the next AddAllowedClass call will then throw.
              throwIfReadOnly();
              m_rejectMessage = message;
           }
           finally {
              System.Threading.Monitor.Exit(this);
           }
        }

        /// <summary>
        /// Asks for an entity. One on a locked layer, unless AllowObjectOnLockedLayer is set, or of
        /// a class that is not allowed, is refused with the reject message and asked again.
        /// </summary>
        protected internal override unsafe PromptResult DoIt() {
            double* point = stackalloc double[3];
            for (;;) {
                long id = 0L;
                int status;
                fixed (char* prompt = BeginInput()) {
                    status = (int)Module1.icedEntSel(prompt, (OdDbObjectId*)(&id), (OdGePoint3d*)point, null);
                }
                if (status == (int)Icad.PromptStatus.RTNORM && !IsAllowed((OdDbObjectId*)(&id))) {
                    Refuse(m_rejectMessage ?? "The object is on a locked layer.");
                    continue;
                }
                PromptResult answer = new PromptResult(status, KeywordOf(status));
                return EndInput(new PromptEntityResult(answer.Status, answer.StringResult, new Teigha.DatabaseServices.ObjectId(new IntPtr(id)), ToPoint3d(point)));
            }
        }

        /// <summary>
        /// An entity is of the class named as its type, which derives from Entity: an allowed
        /// class takes it when the names match, or, unless it must match exactly, when Entity
        /// derives from it.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        private unsafe bool IsAllowed(OdDbObjectId* id) {
            int* name = stackalloc int[2];
            string type = null, layer = null;
            Module1.icdbGetSdsName(name, id);
            sds_resbuf* data = Module1.icdbEntGet(name);
            for (sds_resbuf* rb = data; rb != null; rb = Module1.ResbufNext(rb)) {
                if (Module1.ResbufType(rb) == 0)
                    type = new string(*(char**)Module1.ResbufValue(rb));
                else if (Module1.ResbufType(rb) == 8)
                    layer = new string(*(char**)Module1.ResbufValue(rb));
            }
            Module1.icutRelRb(data);
            try {
                System.Threading.Monitor.Enter(this);
                fixed (char* layerName = layer) {
                    if (!m_allowObjectOnLockedLayer && Module1.icdbLayerLocked(layerName) != 0)
                        return false;
                }
                if (m_allowedClasses == null || m_allowedClasses.Count == 0)
                    return true;
                Teigha.Runtime.RXClass entityClass = Teigha.Runtime.RXObject.GetClass(typeof(Teigha.DatabaseServices.Entity));
                foreach (AllowedClass allowed in m_allowedClasses) {
                    if (String.Equals(allowed.ClassToMatch.Name, type, StringComparison.OrdinalIgnoreCase) ||
                        (!allowed.ExactMatch && entityClass.IsDerivedFrom(allowed.ClassToMatch)))
                        return true;
                }
                return false;
            }
            finally {System.Threading.Monitor.Exit(this);}
        }

        #endregion Methods 

        #region Properties (3) 

        /// <summary>
        /// Gets or sets a value indicating whether queries of this type may return
        /// an empty selection. Default value is false.
        /// </summary>
        public Boolean AllowNone
        {
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
            get {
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
               // Unlike AllowObjectOnLockedLayer, this setter does not call throwIfReadOnly
               // itself.
               base.AllowNone = value;
            }
            finally {System.Threading.Monitor.Exit(this);}
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to allow selecting entity on
        /// locked layer. Default value is false.
        /// </summary>
      public Boolean AllowObjectOnLockedLayer
      {
          [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]get {
              try {
                  System.Threading.Monitor.Enter(this);
                  return m_allowObjectOnLockedLayer;
               }
            finally {System.Threading.Monitor.Exit(this);}
            }

            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
            set {
            try {
               System.Threading.Monitor.Enter(this);
               // Throws if the options object is read-only; the lock is still released by the
               // finally.
               throwIfReadOnly();
               m_allowObjectOnLockedLayer = value;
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
