// Stand-in for the speech recognizer's interfaces: one command of a vocabulary.

namespace BRIVINO.Interfaces.Voice
{
	/// <summary>
	/// A vocabulary item and the name of the receiver's method the recognizer calls with
	/// (Command, context name, recognized text) when one of the item's phrases is heard.
	/// </summary>
	public class Command
	{
		#region Request codes
		public const int SESSION_LOAD = 3;
		public const int INCOMING_MESSAGE = 7;
		public const int SESSION_UNLOAD = 8;
		#endregion

		#region Private Variables
		private VocabItem m_item;
		private bool m_show;
		private string m_callBackFunc;
		private string m_ttsText;
		private object m_userDefObj;
		#endregion

		#region Construction
		public Command(VocabItem item, string callBackFunc)
			: this(item, true, callBackFunc, null, null)
		{
		}

		public Command(VocabItem item, string callBackFunc, object userDefObj)
			: this(item, true, callBackFunc, null, userDefObj)
		{
		}

		public Command(VocabItem item, bool show, string callBackFunc, string ttsText, object userDefObj)
		{
			m_item = item;
			m_show = show;
			m_callBackFunc = callBackFunc;
			m_ttsText = ttsText;
			m_userDefObj = userDefObj;
		}
		#endregion

		#region Properties
		public VocabItem TItm
		{
			get { return m_item; }
		}

		/// <summary>
		/// Only shown commands are listed and recognized.
		/// </summary>
		public bool Show
		{
			get { return m_show; }
			set { m_show = value; }
		}

		/// <summary>
		/// What the recognizer says when the callback leaves the answer to it; null says the
		/// recognized text.
		/// </summary>
		public string TtsText
		{
			get { return m_ttsText; }
		}

		public string CallBackFunc
		{
			get { return m_callBackFunc; }
		}

		public object UserDefObj
		{
			get { return m_userDefObj; }
		}
		#endregion
	}
}
