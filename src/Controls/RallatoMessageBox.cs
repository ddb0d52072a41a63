using System.Windows.Forms;
using BRIVINO.Interfaces.Voice;

namespace Rallato.Controls
{
	/// <summary>
	/// The program's message box. Once a voice provider is injected, each text shown is also
	/// spoken while that provider's voice is open.
	/// </summary>
	public static class RallatoMessageBox
	{
		private static IVoiceProvider m_voiceProvider;

		public static DialogResult Show(string text)
		{
			return Show(text, "");
		}

		public static DialogResult Show(string text, string caption)
		{
			return Show(text, caption, MessageBoxButtons.OK);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
		{
			return Show(text, caption, buttons, MessageBoxIcon.None);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			if (m_voiceProvider != null && m_voiceProvider.VoiceIsInitialized())
			{
				m_voiceProvider.Voice.Speak(text);
			}
			return MessageBox.Show(text, caption, buttons, icon);
		}

		public static void InjectVoiceProvider(IVoiceProvider provider)
		{
			m_voiceProvider = provider;
		}
	}
}
