/*
 * Holds the state all prompts share: the message, the keyword collection, the default value,
 * whether keywords are appended, and a read-only flag. Each of these is guarded by a lock on the
 * instance, and its setters call throwIfReadOnly first. FormatPrompt builds the text shown to the
 * user from the message, keywords and default. SetNullResult turns an empty reply into the default
 * value or default keyword. Derived options override DoIt to run the prompt and
 * GetDefaultValueString to format their default.
 */
namespace LanlaZa.EditorInput {
    using System;
    using System.Threading;

    public abstract class PromptOptions : IDisposable {
        private bool m_appendKeywords;
        /// <summary>
        /// Null means there is no default. UseDefaultValue is derived from this field, so there is
        /// no separate switch.
        /// </summary>
        private object m_defaultValue;
        /// <summary>
        /// May stay null until Keywords or FormatPrompt creates an empty collection on first use.
        /// </summary>
        private KeywordCollection m_keywords;
        private string m_message;
        private bool m_readOnly;

        /// <summary>
        /// Keywords start out appended to the message, and the read-only flag starts false.
        /// </summary>
        private void CommonInit(string message) {
            try {
                Monitor.Enter(this);
                m_message = message;
                m_keywords = null;
                m_readOnly = false;
                m_appendKeywords = true;
                m_defaultValue = null;
            } finally {
                Monitor.Exit(this);
            }
        }

        private void FreeDisposableResources() {
        }

        /// <summary>
        /// The message starts as null and is then replaced by the parser's prompt text, along with
        /// its keywords.
        /// </summary>
        protected internal PromptOptions(string messageAndKeywords, string globalKeywords) {
            this.CommonInit(null);
            this.SetMessageAndKeywords(messageAndKeywords, globalKeywords);
        }

        /// <summary>
        /// CommonInit stores the message before the null check runs, so a null message still throws
        /// ArgumentException.
        /// </summary>
        protected internal PromptOptions(string message) {
            this.CommonInit(message);
            if (message == null) {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// The base has nothing to ask and returns null; derived options run the host prompt here.
        /// </summary>
        protected internal virtual PromptResult DoIt() {
            return null;
        }

        /// <summary>
        /// Example: take the message "Length: ", a keyword display string D and a default formatted
        /// as 5. Trimming gives "Length", then "Length D", then "Length D &lt;5&gt;", then "Length
        /// D &lt;5&gt;: ". An empty message with a null display string and no default becomes ": ",
        /// and the final TrimStart leaves " ".
        /// </summary>
        protected internal string FormatPrompt() {
            string message;
            try {
                Monitor.Enter(this);
                message = this.m_message.TrimEnd(new char[] { ':', ' ' });
                bool hasDefaultKeyword = this.HasDefaultKeyword;
                // Creating the collection here means the display call never runs against null.
                if (this.m_keywords == null) {
                    this.m_keywords = new KeywordCollection();
                }
                string displayString = this.m_keywords.GetDisplayString(hasDefaultKeyword);
                System.Text.StringBuilder builder;
                // With AppendKeywordsToMessage off, the keyword part is dropped even when keywords
                // exist.
                if (this.m_appendKeywords && (displayString != null)) {
                    builder = new System.Text.StringBuilder(message.Length + displayString.Length + 2);
                    builder.AppendFormat("{0} {1}", message, displayString);
                } else {
                    builder = new System.Text.StringBuilder(message);
                }
                if (this.UseDefaultValue) {
                    builder.AppendFormat(" <{0}>", this.GetDefaultValueString());
                }
                builder.Append(": ");
                message = builder.ToString().TrimStart(new char[] { ':' });
            } finally {
                Monitor.Exit(this);
            }
            return message;
        }

        /// <summary>
        /// Uses the stored object's ToString. A missing default throws NullReferenceException, so
        /// callers check UseDefaultValue first, as FormatPrompt does.
        /// </summary>
        protected internal virtual string GetDefaultValueString() {
            string defaultValueString;
            try {
                Monitor.Enter(this);
                object defaultValue = this.m_defaultValue;
                if (defaultValue == null) {
                    throw new NullReferenceException("DefaultValue is not set.");
                }
                defaultValueString = defaultValue.ToString();
            } finally {
                Monitor.Exit(this);
            }
            return defaultValueString;
        }

        /// <summary>
        /// An empty reply resolves in order: the default value if enabled, then the default
        /// keyword, otherwise None.
        /// </summary>
        private protected void SetNullResult(PromptResult result) {
            try {
                Monitor.Enter(this);
                if (this.UseDefaultValue) {
                    result.SetStatus(PromptStatus.OK);
                    // SetValue receives the boxed default exactly as stored, so its type must
                    // match the result type.
                    result.SetValue(this.DefaultValueWorker);
                } else if (this.HasDefaultKeyword) {
                    result.SetStatus(PromptStatus.Keyword);
                    result.SetStringResult(this.Keywords.Default);
                } else {
                    result.SetStatus(PromptStatus.None);
                }
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// For example, "Pick point : " becomes "Pick point".
        /// </summary>
        internal static string TrimTrailingCharacters(string message) {
            return message.TrimEnd(new char[] { ' ', ':' });
        }

        /// <summary>
        /// Replaces the message and the keyword collection from the parser in one locked step.
        /// Throws InvalidOperationException when read-only.
        /// </summary>
        public void SetMessageAndKeywords(string messageAndKeywords, string globalKeywords) {
            try {
                Monitor.Enter(this);
                this.throwIfReadOnly();
                PromptParser parser = new PromptParser();
                parser.Parse(messageAndKeywords, globalKeywords);
                this.m_message = parser.Prompt;
                this.m_keywords = parser.Keywords;
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The getter throws NullReferenceException when no default is stored. The setter throws
        /// when read-only, and storing null has the same effect as turning the default off.
        /// </summary>
        private protected object DefaultValueWorker {
            get {
                object defaultValue;
                try {
                    Monitor.Enter(this);
                    defaultValue = this.m_defaultValue;
                    if (defaultValue == null) {
                        throw new NullReferenceException("DefaultValue is not set.");
                    }
                } finally {
                    Monitor.Exit(this);
                }
                return defaultValue;
            }
            set {
                try {
                    Monitor.Enter(this);
                    this.throwIfReadOnly();
                    this.m_defaultValue = value;
                } finally {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unlike Keywords, this does not create the collection, so it stays false while no
        /// collection exists.
        /// </summary>
        private protected bool HasDefaultKeyword {
            get {
                bool hasDefaultKeyword;
                try {
                    Monitor.Enter(this);
                    hasDefaultKeyword = (this.m_keywords != null) && (this.m_keywords.Default != null);
                } finally {
                    Monitor.Exit(this);
                }
                return hasDefaultKeyword;
            }
        }

        /// <summary>
        /// Writing true does nothing; only writing false has an effect, and it clears the stored
        /// default.
        /// </summary>
        private protected bool UseDefaultValue {
            get {
                bool useDefaultValue;
                try {
                    Monitor.Enter(this);
                    useDefaultValue = this.m_defaultValue != null;
                } finally {
                    Monitor.Exit(this);
                }
                return useDefaultValue;
            }
            set {
                try {
                    Monitor.Enter(this);
                    this.throwIfReadOnly();
                    if (!value) {
                        this.m_defaultValue = null;
                    }
                } finally {
                    Monitor.Exit(this);
                }
            }
        }

        public bool AppendKeywordsToMessage {
            get {
                bool appendKeywordsToMessage;
                try {
                    Monitor.Enter(this);
                    appendKeywordsToMessage = this.m_appendKeywords;
                } finally {
                    Monitor.Exit(this);
                }
                return appendKeywordsToMessage;
            }
            set {
                try {
                    Monitor.Enter(this);
                    this.throwIfReadOnly();
                    this.m_appendKeywords = value;
                } finally {
                    Monitor.Exit(this);
                }
            }
        }

        public bool IsReadOnly {
            get {
                bool isReadOnly;
                try {
                    Monitor.Enter(this);
                    isReadOnly = this.m_readOnly;
                } finally {
                    Monitor.Exit(this);
                }
                return isReadOnly;
            }
        }

        /// <summary>
        /// Never returns null: an empty collection is created and kept on the first read.
        /// </summary>
        public KeywordCollection Keywords {
            get {
                KeywordCollection keywords;
                try {
                    
                    Monitor.Enter(this);
                    if (this.m_keywords == null) {
                        this.m_keywords = new KeywordCollection();
                    }
                    keywords = this.m_keywords;
                } finally {
                    Monitor.Exit(this);
                }
                return keywords;
            }
        }

        public string Message {
            get {
                string message;
                try {
                    Monitor.Enter(this);
                    message = this.m_message;
                } finally {
                    Monitor.Exit(this);
                }
                return message;
            }
            set {
                try {
                    Monitor.Enter(this);
                    this.throwIfReadOnly();
                    this.m_message = value;
                } finally {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Takes no lock itself; every caller in these files already holds the instance lock.
        /// </summary>
        protected void throwIfReadOnly() {
            if (this.m_readOnly) {
                throw new System.InvalidOperationException();
            }
        }

        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                FreeDisposableResources();
            }
        }

        /// <summary>
        /// Runs the derived classes' dispose chain with disposing set to true, then suppresses
        /// finalization.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
