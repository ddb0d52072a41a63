// Stand-in for the speech recognizer's interfaces: the words of a command.

namespace BRIVINO.Interfaces.Voice
{
	/// <summary>
	/// A command's return code, its display text (under an optional parent text) and the
	/// phrases that recognize it. A recognition text may hold slots such as &lt;1-32&gt;,
	/// &lt;A-T&gt; or &lt;1 1 - 1 8&gt;; without one, the display text is the phrase.
	/// </summary>
	public class VocabItem
	{
		#region Private Variables
		private long m_retCode;
		private string m_parentText;
		private string m_displayText;
		private string[] m_arrRecogText;
		#endregion

		#region Construction
		public VocabItem(long retCode, string displayText)
			: this(retCode, null, displayText, new string[] { displayText })
		{
		}

		public VocabItem(long retCode, string displayText, string recogText)
			: this(retCode, null, displayText, new string[] { recogText })
		{
		}

		public VocabItem(long retCode, string displayText, params string[] arrRecogText)
			: this(retCode, null, displayText, arrRecogText)
		{
		}

		public VocabItem(long retCode, string parentText, string displayText, string recogText)
			: this(retCode, parentText, displayText, new string[] { recogText })
		{
		}

		public VocabItem(long retCode, string parentText, string displayText, string[] arrRecogText)
		{
			m_retCode = retCode;
			m_parentText = parentText;
			m_displayText = displayText;
			m_arrRecogText = arrRecogText.Length > 0 ? arrRecogText : new string[] { displayText };
		}
		#endregion

		#region Properties
		public long RetCode
		{
			get { return m_retCode; }
		}

		public string ParentText
		{
			get { return m_parentText; }
		}

		public string DisplayText
		{
			get { return m_displayText; }
		}

		public string[] ArrRecogText
		{
			get { return m_arrRecogText; }
		}
		#endregion
	}
}
