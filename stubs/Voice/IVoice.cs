// Stand-in for the speech recognizer's interfaces: the recognizer itself.

namespace BRIVINO.Interfaces.Voice
{
	public interface IVoice
	{
		/// <summary>
		/// Loads (request 3), brings forward (7) or unloads (8) the vocabulary of a context.
		/// </summary>
		void SendCommand(string contextName, IReceiveFromVoice receiver, string contextId, long request, CommandList commands);

		/// <summary>
		/// Says the text.
		/// </summary>
		void Speak(string text);
	}
}
