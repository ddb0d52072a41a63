using System;
using System.Windows.Forms;
using BRIVINO.Interfaces.Voice;

namespace Rallato.Shared.Nondb
{
	/// <summary>
	/// Passes a module's voice straight to the recognizer: InitializeVoice connects the module's
	/// window to it, CloseVoice disconnects.
	/// </summary>
	public class PassthroughVoiceProvider : IVoiceProvider01
	{
		private VoiceRecognizer m_recognizer;

		public PassthroughVoiceProvider()
		{
		}

		/// <summary>
		/// The recognizer while connected, else null.
		/// </summary>
		public IVoice Voice
		{
			get { return m_recognizer; }
		}

		public void InitializeVoice(string moduleName, Form form)
		{
			m_recognizer = new VoiceRecognizer(moduleName, form);
			m_recognizer.Show();
		}

		public void CloseVoice()
		{
			if (m_recognizer != null)
			{
				m_recognizer.Close();
				m_recognizer = null;
			}
		}

		public bool VoiceIsInitialized()
		{
			return m_recognizer != null;
		}

		public bool SupportVoiceProInterface01()
		{
			return true;
		}

		/// <summary>
		/// Brings the window forward.
		/// </summary>
		public void ActivateWindow(IntPtr hWnd)
		{
			((Form)Control.FromHandle(hWnd)).Activate();
		}
	}
}
