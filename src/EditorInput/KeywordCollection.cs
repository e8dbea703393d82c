using System.Collections.Generic;
using System.Text;

namespace LanlaZa.EditorInput
{
	/// <summary>
	/// One keyword of a prompt: the global name a program tests for, the local name the user types
	/// and the text shown for it.
	/// </summary>
	public sealed class Keyword
	{
		private readonly string m_globalName;
		private readonly string m_localName;
		private readonly string m_displayName;

		internal Keyword(string globalName, string localName, string displayName)
		{
			m_globalName = globalName;
			m_localName = localName;
			m_displayName = displayName;
		}

		public string GlobalName
		{
			get { return m_globalName; }
		}

		public string LocalName
		{
			get { return m_localName; }
		}

		public string DisplayName
		{
			get { return m_displayName; }
		}
	}

	/// <summary>
	/// The keywords of a prompt, in the order they are shown; Default names the global keyword a
	/// null answer stands for.
	/// </summary>
	public sealed class KeywordCollection
	{
		private readonly List<Keyword> m_keywords = new List<Keyword>();
		private string m_default;

		public void Add(string globalName, string localName, string displayName)
		{
			m_keywords.Add(new Keyword(globalName, localName, displayName));
		}

		public int Count
		{
			get { return m_keywords.Count; }
		}

		public Keyword this[int index]
		{
			get { return m_keywords[index]; }
		}

		public string Default
		{
			get { return m_default; }
			internal set { m_default = value; }
		}

		/// <summary>
		/// "[Yes/No]", followed by " &lt;Yes&gt;" for the default keyword when showDefault is set;
		/// null when there are no keywords.
		/// </summary>
		public string GetDisplayString(bool showDefault)
		{
			if (m_keywords.Count == 0)
				return null;
			StringBuilder builder = new StringBuilder("[");
			string defaultDisplay = null;
			for (int i = 0; i < m_keywords.Count; i++)
			{
				if (i > 0)
					builder.Append('/');
				builder.Append(m_keywords[i].DisplayName);
				if (m_keywords[i].GlobalName == Default)
					defaultDisplay = m_keywords[i].DisplayName;
			}
			builder.Append(']');
			if (showDefault && defaultDisplay != null)
				builder.AppendFormat(" <{0}>", defaultDisplay);
			return builder.ToString();
		}

		/// <summary>
		/// The keyword list the host's icedInitGet takes: the local names, then "_" and the global
		/// names, separated by spaces.
		/// </summary>
		internal string GetInitGetString()
		{
			StringBuilder locals = new StringBuilder();
			StringBuilder globals = new StringBuilder();
			foreach (Keyword keyword in m_keywords)
			{
				locals.Append(keyword.LocalName).Append(' ');
				globals.Append(' ').Append(keyword.GlobalName);
			}
			return m_keywords.Count == 0 ? "" : locals.Append('_').Append(globals.ToString().TrimStart()).ToString();
		}
	}
}
