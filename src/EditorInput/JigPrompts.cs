using System;
using System.Runtime.ExceptionServices;
using Teigha.Geometry;

namespace LanlaZa.EditorInput
{
    public sealed partial class JigPrompts : IDisposable
    {
        /// <summary>
        /// Prompts are only created by a jig; the jig passed here is held for the life of this
        /// object.
        /// </summary>
        internal JigPrompts(Jig objJig)
        {
            m_jig = objJig;
        }

        /// <summary>
        /// Each overload builds a fresh options object and forwards to the options overload, so
        /// prompt state is never shared between calls.
        /// </summary>
        public PromptDoubleResult AcquireAngle()
        {
            return AcquireAngle(new JigPromptAngleOptions());
        }

        public PromptDoubleResult AcquireAngle(string message)
        {
            return AcquireAngle(new JigPromptAngleOptions(message));
        }

        /// <summary>
        /// The first string carries the message plus its keywords and the second lists keywords
        /// accepted anywhere; both go unchanged to the options constructor.
        /// </summary>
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
            // The lock serialises point acquisition against the locked property getters, so a drag
            // callback never reads status or result mid-update.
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

        /// <summary>
        /// Read under the same lock as the acquire calls, so callers see a status consistent with
        /// the last result.
        /// </summary>
        public PromptDoubleResult AcquireAngle(JigPromptAngleOptions options)
        {
            throw new NotImplementedException();
        }

        public PromptDoubleResult AcquireDistance(JigPromptDistanceOptions options)
        {
            throw new NotImplementedException();
        }

        public PromptPointResult AcquirePoint(JigPromptPointOptions options)
        {
            throw new NotImplementedException();
        }

        public PromptResult AcquireString(JigPromptStringOptions options)
        {
            throw new NotImplementedException();
        }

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
        /// Both getter and setter take the lock, so a set from one thread is seen whole by a get
        /// from another.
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

        /// <summary>
        /// Nothing is released when called with false, so finalizer-time disposal is a no-op.
        /// </summary>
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
        private PromptResult m_result;
        private IcEdJig.DragStatus m_dragStatus;
        private JigPromptOptions m_options;
        private bool m_FirstTime;
    }
}
