/*
 * Adds the host's input flags to the prompt options, together with the steps every interactive
 * prompt shares. The flags are bits in one integer, set to 1 at construction so that an empty
 * reply is refused by default. Each flag property maps to a single bit, and several of them are
 * inverted. A derived DoIt calls BeginInput to register flags and keywords and get the prompt
 * text, then calls the host. It uses KeywordOf for keyword replies and passes the result through
 * EndInput.
 */
namespace LanlaZa.EditorInput {
    using System.Threading;

    public abstract class PromptEditorOptions : PromptOptions {
        /// <summary>
        /// Bit layout: bit 0 refuses an empty reply, bit 1 refuses zero, bit 2 refuses negatives,
        /// bit 3 set means LimitsChecked is false, bit 5 is the dashed line, bit 6 is 2D only and
        /// bit 7 is arbitrary input.
        /// </summary>
        private int m_initGetFlags;

        private void CommonInit() {
            try {
                Monitor.Enter(this);
                this.m_initGetFlags = 1;
            } finally {
                Monitor.Exit(this);
            }
        }

        private void FreeDisposableResources() {
        }

        /// <summary>
        /// Shifts the chosen bit down to position 0. For example, flags 3 at position 1 give
        /// (3&gt;&gt;1)&amp;1 = 1, which is true.
        /// </summary>
        private bool GetBitValue(int intPosition) {
            bool isSet;
            try {
                Monitor.Enter(this);
                isSet = ((this.m_initGetFlags >> intPosition) & 1) == 1;
            } finally {
                Monitor.Exit(this);
            }
            return isSet;
        }

        /// <summary>
        /// Throws when read-only. Clearing subtracts the mask only if the bit is set, which equals
        /// flags &amp; ~mask. For example, with flags 3, clearing bit 1 gives 1, and clearing it
        /// again leaves 1.
        /// </summary>
        private void SetBitValue(bool blnValue, int intPosition) {
            try {
                Monitor.Enter(this);
                this.throwIfReadOnly();
                int mask = 1 << intPosition;
                bool isSet = 0 < (this.m_initGetFlags & mask);
                if (blnValue) {
                    this.m_initGetFlags |= mask;
                } else if (isSet) {
                    this.m_initGetFlags -= mask;
                }
            } finally {
                Monitor.Exit(this);
            }
        }

        protected internal PromptEditorOptions(string messageAndKeywords, string globalKeywords) : base(messageAndKeywords, globalKeywords) {
            bool bNoException = false;
            try {
                this.CommonInit();
                bNoException = true;
            } finally {
                if (!bNoException) {
                    base.Dispose(true);
                }
            }
        }

        protected internal PromptEditorOptions(string message) : base(message) {
            bool bNoException = false;
            try {
                this.CommonInit();
                bNoException = true;
            } finally {
                if (!bNoException) {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Hands the keywords and the flags to the host for the next prompt and returns the
        /// prompt text. A null answer stands for the default when there is one, so it is allowed
        /// then.
        /// </summary>
        private protected unsafe string BeginInput() {
            int flags = this.InitGetFlags;
            // Only a local copy changes, so the stored flags still refuse empty replies. For
            // example, flags 3 with a default stored become 2 for this call only.
            if (this.UseDefaultValue || this.HasDefaultKeyword) {
                flags &= ~1;
            }
            // The keyword string stays pinned only while icedInitGet reads it.
            fixed (char* keywords = this.Keywords.GetInitGetString()) {
                Module1.icedInitGet(flags, keywords);
            }
            return this.FormatPrompt();
        }

        /// <summary>
        /// The global keyword, or the text typed as arbitrary input, of a keyword answer; null for
        /// any other answer.
        /// </summary>
        private protected static unsafe string KeywordOf(int status) {
            // Any status other than a keyword reply carries no keyword text, so the host is not
            // asked.
            if (status != (int)Icad.PromptStatus.RTKWORD) {
                return null;
            }
            System.IntPtr storage;
            // Creates an empty host string in storage on this frame. icedGetKeyword fills it, and
            // IcStringRelease returns its text as a managed string.
            IcString* keyword = Module1.IcStringCreate(&storage, "");
            Module1.icedGetKeyword(keyword);
            return Module1.IcStringRelease(keyword);
        }

        /// <summary>
        /// Resolves a null answer to the default value or keyword.
        /// </summary>
        private protected T EndInput<T>(T result) where T : PromptResult {
            // Only a None status is changed; every other status passes through as the host
            // returned it.
            if (result.Status == PromptStatus.None) {
                this.SetNullResult(result);
            }
            return result;
        }

        /// <summary>
        /// Prints why an answer was refused before the prompt asks again.
        /// </summary>
        private protected static unsafe void Refuse(string message) {
            fixed (char* text = message) {
                Module1.icedPrompt(text);
            }
        }

        /// <summary>
        /// Reads three consecutive doubles as X, Y and Z, so the pointer must reference at least
        /// three.
        /// </summary>
        private protected static unsafe Teigha.Geometry.Point3d ToPoint3d(double* point) {
            return new Teigha.Geometry.Point3d(point[0], point[1], point[2]);
        }

        protected internal int ProcessForNoneOrEmptySel(int retcode) {
            return retcode;
        }

        private int InitGetFlags {
            get {
                int initGetFlags;
                try {
                    Monitor.Enter(this);
                    initGetFlags = this.m_initGetFlags;
                } finally {
                    Monitor.Exit(this);
                }
                return initGetFlags;
            }
            set {
                try {
                    Monitor.Enter(this);
                    this.throwIfReadOnly();
                    this.m_initGetFlags = value;
                } finally {
                    Monitor.Exit(this);
                }
            }
        }

        private protected bool AllowArbitraryInput {
            get {
                return this.GetBitValue(7);
            }
            set {
                this.SetBitValue(value, 7);
            }
        }

        /// <summary>
        /// Stored inverted: bit 2 set means negatives are refused. The initial flags of 1 therefore
        /// allow them.
        /// </summary>
        private protected bool AllowNegative {
            get {
                return !this.GetBitValue(2);
            }
            set {
                this.SetBitValue(!value, 2);
            }
        }

        /// <summary>
        /// CommonInit sets bit 0, so AllowNone starts false.
        /// </summary>
        private protected bool AllowNone {
            get {
                return !this.GetBitValue(0);
            }
            set {
                this.SetBitValue(!value, 0);
            }
        }

        private protected bool AllowZero {
            get {
                return !this.GetBitValue(1);
            }
            set {
                this.SetBitValue(!value, 1);
            }
        }

        private protected bool LimitsChecked {
            get {
                return !this.GetBitValue(3);
            }
            set {
                this.SetBitValue(!value, 3);
            }
        }

        private protected bool Only2d {
            get {
                return this.GetBitValue(6);
            }
            set {
                this.SetBitValue(value, 6);
            }
        }

        private protected bool UseDashedLine {
            get {
                return this.GetBitValue(5);
            }
            set {
                this.SetBitValue(value, 5);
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
