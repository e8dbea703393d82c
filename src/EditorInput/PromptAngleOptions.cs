/*
 * Configures and runs a prompt for an angle. Callers set the base point, the two switches and the
 * inherited flags and default. DoIt then uses BeginInput to register flags and keywords, asks the
 * host for an angle or an orientation, and wraps the status, any keyword and the number in a
 * PromptDoubleResult. EndInput fills that result from the default when the reply is empty. Each
 * field here is read and written under a lock on the instance.
 */
namespace LanlaZa.EditorInput {
    using LanlaZa.Runtime;
    using System;
    using System.Threading;
    using Teigha.Geometry;

    public class PromptAngleOptions : PromptEditorOptions {
        /// <summary>
        /// The point is handed to the host only when m_useBasePoint is true.
        /// </summary>
        private Point3d m_basePoint;
        private bool m_useAngleBase;
        private bool m_useBasePoint;

        private void FreeDisposableResources() {
        }

        /// <summary>
        /// FormatPrompt calls this for the text in the prompt's &lt;...&gt; part, and only when a
        /// default is stored. The stored object is unboxed as a double, which any default set
        /// through DefaultValue always is. It is then formatted with the current angular unit
        /// format.
        /// </summary>
        protected internal override string GetDefaultValueString() {
            string defaultValueString;
            try {
                Monitor.Enter(this);
                object defaultValueWorker = this.DefaultValueWorker;
                if (defaultValueWorker == null) {
                    throw new NullReferenceException("Default value is not set.");
                }
                double angle = (double)defaultValueWorker;
                defaultValueString = Converter.AngleToString(angle, AngularUnitFormat.Current, -1);
            } finally {
                Monitor.Exit(this);
            }
            return defaultValueString;
        }

        /// <summary>
        /// Asks for an angle, typed in the current units or shown by a point from the base point:
        /// measured from the base angle with UseAngleBase, else from east.
        /// </summary>
        protected internal override unsafe PromptResult DoIt() {
            // The base point is copied into three consecutive doubles (X, Y, Z) on the stack, and
            // that buffer is read as the host's point type. It lives until DoIt returns, so it
            // outlasts the host call.
            Point3d basePoint = this.BasePoint;
            double* from = stackalloc double[] { basePoint.X, basePoint.Y, basePoint.Z };
            // Without UseBasePoint the host gets a null point, so no base point is offered.
            OdGePoint3d* pFrom = this.UseBasePoint ? (OdGePoint3d*)from : null;
            double value = 0.0;
            int status;
            // BeginInput must run before the host call, because it registers flags and keywords
            // with icedInitGet. The prompt text it returns stays pinned only for this call.
            fixed (char* prompt = this.BeginInput()) {
                status = (int)(this.UseAngleBase ? Module1.icedGetAngle(pFrom, prompt, &value) : Module1.icedGetOrient(pFrom, prompt, &value));
            }
            // KeywordOf gives null unless the status is a keyword reply. EndInput then replaces a
            // None status with the default value or the default keyword.
            return this.EndInput(new PromptDoubleResult(status, KeywordOf(status), value));
        }

        public PromptAngleOptions(string messageAndKeywords, string globalKeywords) : base(messageAndKeywords, globalKeywords) {
            bool bNoException = false;
            try {
                // If an exception is thrown before bNoException is set, the finally block disposes
                // the base part.
                Monitor.Enter(this);
                this.m_useBasePoint = false;
                Monitor.Exit(this);
                bNoException = true;
            } finally {
                if (!bNoException) {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Takes the message as given, with no keyword parsing. A null message makes the base
        /// constructor throw ArgumentException.
        /// </summary>
        public PromptAngleOptions(string message) : base(message) {
            bool bNoException = false;
            try {
                Monitor.Enter(this);
                this.m_useBasePoint = false;
                Monitor.Exit(this);
                bNoException = true;
            } finally {
                if (!bNoException) {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// The setter throws InvalidOperationException once the options are read-only.
        /// </summary>
        public Point3d BasePoint {
            get {
                Point3d basePoint;
                try {
                    Monitor.Enter(this);
                    basePoint = this.m_basePoint;
                } finally {
                    Monitor.Exit(this);
                }
                return basePoint;
            }
            set {
                try {
                    Monitor.Enter(this);
                    this.throwIfReadOnly();
                    this.m_basePoint = value;
                } finally {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Assigning stores a boxed double, which also makes UseDefaultValue true. Reading with no
        /// default throws NullReferenceException from DefaultValueWorker.
        /// </summary>
        public double DefaultValue {
            get {
                return (double)DefaultValueWorker;
            }
            set {
                DefaultValueWorker = value;
            }
        }

        /// <summary>
        /// These new members make public the base flags that are private protected there, and add
        /// no logic.
        /// </summary>
        public new bool AllowArbitraryInput {
            get {
                return base.AllowArbitraryInput;
            }
            set {
                base.AllowArbitraryInput = value;
            }
        }

        /// <summary>
        /// Reads the inverted bit 0, so true means an empty reply is accepted. BeginInput also
        /// accepts one for a single call whenever a default value or default keyword exists.
        /// </summary>
        public new bool AllowNone {
            get {
                return base.AllowNone;
            }
            set {
                base.AllowNone = value;
            }
        }

        public new bool AllowZero {
            get {
                return base.AllowZero;
            }
            set {
                base.AllowZero = value;
            }
        }

        public bool UseAngleBase {
            get {
                try {
                    Monitor.Enter(this);
                    return m_useAngleBase;
                } finally {
                    Monitor.Exit(this);
                }
            }
            set {
                Monitor.Enter(this);
                m_useAngleBase = value;
                Monitor.Exit(this);
            }
        }

        public bool UseBasePoint {
            get {
                try {
                    Monitor.Enter(this);
                    return m_useBasePoint;
                } finally {
                    Monitor.Exit(this);
                }
            }
            set {
                Monitor.Enter(this);
                m_useBasePoint = value;
                Monitor.Exit(this);
            }
        }

        public new bool UseDashedLine {
            get {
                return base.UseDashedLine;
            }
            set {
                base.UseDashedLine  = value;
            }
        }

        /// <summary>
        /// Setting false clears the stored default. Setting true changes nothing, because a default
        /// becomes active only by assigning DefaultValue.
        /// </summary>
        public new bool UseDefaultValue {
            get {
                return base.UseDefaultValue;
            }
            set {
                base.UseDefaultValue = value;
            }
        }

        /// <summary>
        /// base.Dispose runs in finally, so the base chain is released even if the local cleanup
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    FreeDisposableResources();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }
    }
}
