/*
 * Lets a jig ask the user for an angle, distance, point or string while dragging. Each acquire
 * goes through one path. Begin pushes the options' prompt, keywords, cursor and input controls,
 * plus rubber-band settings for geometry options, into the jig's native object. A native call then
 * waits and fills a value, and End lets the options turn the drag status into the final result.
 * The last options, status and result stay on the instance for the jig to read through the
 * internal properties.
 */
using System;
using System.Runtime.ExceptionServices;
using Teigha.Geometry;

namespace LanlaZa.EditorInput
{
    public sealed partial class JigPrompts : IDisposable
    {
        internal JigPrompts(Jig objJig)
        {
            // Every acquire drives the native object this jig supplies through GetImpObj.
            m_jig = objJig;
        }

        public PromptDoubleResult AcquireAngle()
        {
            // The overloads that take text or nothing only build an options object and call the
            // options overload.
            return AcquireAngle(new JigPromptAngleOptions());
        }

        public PromptDoubleResult AcquireAngle(string message)
        {
            return AcquireAngle(new JigPromptAngleOptions(message));
        }

        public PromptDoubleResult AcquireAngle(string messageAndKeywords, string globalKeywords)
        {
            return AcquireAngle(new JigPromptAngleOptions(messageAndKeywords, globalKeywords));
        }

        public PromptDoubleResult AcquireDistance()
        {
            return AcquireDistance(new JigPromptDistanceOptions());
        }

        public PromptDoubleResult AcquireDistance(string message)
        {
            return AcquireDistance(new JigPromptDistanceOptions(message));
        }

        public PromptDoubleResult AcquireDistance(string messageAndKeywords, string globalKeywords)
        {
            return AcquireDistance(new JigPromptDistanceOptions(messageAndKeywords, globalKeywords));
        }

        [HandleProcessCorruptedStateExceptions]
        public PromptPointResult AcquirePoint(string messageAndKeywords, string globalKeywords)
        {
            // The options overload takes the same lock again on the same thread, which a C# lock
            // allows because it is reentrant.
            lock(this)
            return AcquirePoint(new JigPromptPointOptions(messageAndKeywords, globalKeywords));
        }

        [HandleProcessCorruptedStateExceptions]
        public PromptPointResult AcquirePoint(string message)
        {
            lock(this)
            return AcquirePoint(new JigPromptPointOptions(message));
        }

        [HandleProcessCorruptedStateExceptions]
        public PromptPointResult AcquirePoint()
        {
            lock(this)
            return AcquirePoint(new JigPromptPointOptions());
        }

        public PromptResult AcquireString()
        {
            return AcquireString(new JigPromptStringOptions());
        }

        public PromptResult AcquireString(string message)
        {
            return AcquireString(new JigPromptStringOptions(message));
        }

        public PromptResult AcquireString(string messageAndKeywords, string globalKeywords)
        {
            return AcquireString(new JigPromptStringOptions(messageAndKeywords, globalKeywords));
        }

        public PromptDoubleResult AcquireAngle(JigPromptAngleOptions options)
        {
            // true picks the angle native call in AcquireMeasure, and AcquireDistance passes false
            // for the distance call.
            return AcquireMeasure(options, true);
        }

        public PromptDoubleResult AcquireDistance(JigPromptDistanceOptions options)
        {
            return AcquireMeasure(options, false);
        }

        /// <summary>
        /// Asks for an angle or a distance from the base point, typed or shown by a point.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private unsafe PromptDoubleResult AcquireMeasure(JigPromptGeometryOptions options, bool angle)
        {
            lock(this)
            {
                // Begin must run before the native call so the prompt, keywords and controls are
                // in place when input is read.
                IcEdJig* jig = Begin(options);
                Point3d basePoint = options.BasePoint;
                double* from = stackalloc double[] { basePoint.X, basePoint.Y, basePoint.Z };
                // The base point goes as three stack doubles read as a native point. When
                // UseBasePoint is false, a null pointer goes instead.
                OdGePoint3d* pFrom = options.UseBasePoint ? (OdGePoint3d*)from : null;
                // The native call writes the typed or shown value through this address, so it
                // stays 0.0 if nothing is written.
                double value = 0.0;
                IcEdJig.DragStatus status = angle ? Module1.gbc(jig, &value, pFrom) : Module1.gbd(jig, &value, pFrom);
                // The result starts as OK with the value, and End then lets the options
                // recalculate it from the drag status.
                return End(options, status, new PromptDoubleResult(PromptStatus.OK, null, value));
            }
        }

        [HandleProcessCorruptedStateExceptions]
        public unsafe PromptPointResult AcquirePoint(JigPromptPointOptions options)
        {
            lock(this)
            {
                IcEdJig* jig = Begin(options);
                Point3d basePoint = options.BasePoint;
                double* from = stackalloc double[] { basePoint.X, basePoint.Y, basePoint.Z };
                // Room for the native call to write the picked point's X, Y and Z.
                double* point = stackalloc double[3];
                IcEdJig.DragStatus status = Module1.gbe(jig, (OdGePoint3d*)point, options.UseBasePoint ? (OdGePoint3d*)from : null);
                // Example: a pick at (1,2,0) comes back as point[0]=1, point[1]=2, point[2]=0 and
                // is wrapped in an OK PromptPointResult before End.
                return End(options, status, new PromptPointResult(PromptStatus.OK, null, new Point3d(point[0], point[1], point[2])));
            }
        }

        [HandleProcessCorruptedStateExceptions]
        public unsafe PromptResult AcquireString(JigPromptStringOptions options)
        {
            lock(this)
            {
                IcEdJig* jig = Begin(options);
                IntPtr storage;
                // An empty native string receives the typed text, and IcStringRelease returns its
                // contents as a managed string.
                IcString* text = Module1.IcStringCreate(&storage, "");
                IcEdJig.DragStatus status = Module1.gbb(jig, text);
                return End(options, status, new PromptResult(PromptStatus.OK, Module1.IcStringRelease(text)));
            }
        }

        /// <summary>
        /// Hands the options to the native jig before an acquire: the prompt text, the keywords,
        /// the cursor and the input controls, and for geometry the rubber band.
        /// </summary>
        private unsafe IcEdJig* Begin(JigPromptOptions options)
        {
            IcEdJig* jig = m_jig.GetImpObj();
            // Recorded before any native call, so Options names the prompt in progress even if a
            // later step throws.
            m_options = options;
            // fixed pins the string so the native side can read its UTF-16 characters as ushort,
            // with the terminating null C# guarantees. The pointer is valid only inside the block.
            fixed (char* prompt = options.FormatPrompt())
            {
                Module1.gbg(jig, (ushort*)prompt);
            }
            fixed (char* keywords = options.Keywords.GetInitGetString())
            {
                Module1.gbh(jig, (ushort*)keywords);
            }
            // The enum and flags are cast by value, so their numbers must match the native
            // definitions.
            Module1.fxf(jig, (IcEdJig.CursorType)options.Cursor);
            Module1.fxg(jig, (int)options.UserInputControls);
            // Angle and distance options are geometry options and carry rubber-band settings.
            // Options of other types skip this call.
            JigPromptGeometryOptions geometry = options as JigPromptGeometryOptions;
            if (geometry != null)
            {
                Module1.gbf(jig, geometry.UseRubberBand, geometry.RubberBandColorIndex);
            }
            return jig;
        }

        /// <summary>
        /// Keeps the drag status and the result, which the options calculate from the status:
        /// a keyword by its number, a null answer as the default, NoChange as Other.
        /// </summary>
        private T End<T>(JigPromptOptions options, IcEdJig.DragStatus status, T result) where T : PromptResult
        {
            // The status is stored before CalculateResult runs, so DragStatus holds it even if
            // that call throws.
            m_dragStatus = status;
            options.CalculateResult(status, result);
            m_result = result;
            return result;
        }

        /// <summary>
        /// Acquires hold the same lock, so a read from another thread waits for a running acquire
        /// to finish.
        /// </summary>
        internal IcEdJig.DragStatus DragStatus
        {
            [HandleProcessCorruptedStateExceptions]
            get
            {
                lock(this)
                {
                    return m_dragStatus;
                }
            }
        }

        internal PromptResult Result
        {
            [HandleProcessCorruptedStateExceptions]
            get
            {
                lock(this)
                return m_result;
            }
        }

        internal JigPromptOptions Options
        {
            [HandleProcessCorruptedStateExceptions]
            get
            {
                lock(this)
                return m_options;
            }
        }

        /// <summary>
        /// Set and read from outside this class; nothing here changes it.
        /// </summary>
        internal bool FirstTime
        {
            [HandleProcessCorruptedStateExceptions]
            get
            {
                lock(this)
                return m_FirstTime;
            }
            [HandleProcessCorruptedStateExceptions]
            set
            {
                lock(this)
                {
                    m_FirstTime = value;
                }
            }
        }

        #region IDisposable Members

        private void CleanUp()
        {
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                CleanUp();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        private Jig m_jig;
        /// <summary>
        /// The latest result from End, replaced by each acquire.
        /// </summary>
        private PromptResult m_result;
        private IcEdJig.DragStatus m_dragStatus;
        private JigPromptOptions m_options;
        private bool m_FirstTime;
    }
}
