// Stand-in for the speech recognizer's interfaces: the provider an application reaches the
// recognizer through.

using System;

namespace BRIVINO.Interfaces.Voice
{
	public interface IVoiceProvider
	{
		/// <summary>
		/// The recognizer, once the provider is initialized.
		/// </summary>
		IVoice Voice { get; }

		/// <summary>
		/// Brings the window forward.
		/// </summary>
		void ActivateWindow(IntPtr hWnd);

		bool VoiceIsInitialized();
	}
}
