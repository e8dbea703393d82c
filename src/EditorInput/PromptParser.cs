using System;

namespace LanlaZa.EditorInput
{
	/// <summary>
	/// Splits "Message [Local1/Local2] &lt;Local1&gt;: " into the message, the keywords and the
	/// default keyword. The global keywords, separated by spaces or "/", name the local ones in
	/// order; without them a keyword's global name is its local one.
	/// </summary>
	internal sealed class PromptParser
	{
		private string m_prompt;
		private KeywordCollection m_keywords;

		public string Prompt
		{
			get { return m_prompt; }
		}

		public KeywordCollection Keywords
		{
			get { return m_keywords; }
		}

		public void Parse(string messageAndKeywords, string globalKeywords)
		{
			m_keywords = new KeywordCollection();
			string text = messageAndKeywords ?? "";
			int open = text.IndexOf('[');
			int close = open < 0 ? -1 : text.IndexOf(']', open);
			if (close < 0)
			{
				m_prompt = text;
				return;
			}
			m_prompt = text.Substring(0, open).TrimEnd();
			string[] locals = text.Substring(open + 1, close - open - 1).Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			string[] globals = (globalKeywords ?? "").Split(new char[] { ' ', '/' }, StringSplitOptions.RemoveEmptyEntries);
			if (globals.Length > locals.Length)
				throw new InvalidOperationException("More global keywords than keywords.");
			for (int i = 0; i < locals.Length; i++)
			{
				string local = locals[i].Trim();
				Keywords.Add(i < globals.Length ? globals[i] : local, local, local);
			}
			string rest = text.Substring(close + 1);
			int defaultOpen = rest.IndexOf('<');
			int defaultClose = defaultOpen < 0 ? -1 : rest.IndexOf('>', defaultOpen);
			if (defaultClose < 0)
				return;
			string defaultLocal = rest.Substring(defaultOpen + 1, defaultClose - defaultOpen - 1).Trim();
			for (int i = 0; i < Keywords.Count; i++)
				if (string.Equals(Keywords[i].LocalName, defaultLocal, StringComparison.OrdinalIgnoreCase))
					Keywords.Default = Keywords[i].GlobalName;
		}
	}
}
