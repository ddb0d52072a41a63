// Stand-in for the speech recognizer's interfaces: what an application implements to receive
// the recognizer's requests.

namespace BRIVINO.Interfaces.Voice
{
	/// <summary>
	/// Implemented by every object that sends a vocabulary. The recognizer calls it with its own
	/// requests: 3 asks the object to send its vocabulary again, 7 tells it a phrase of its
	/// vocabulary was recognized (the object brings its window forward).
	/// </summary>
	public interface IReceiveFromVoice
	{
		void ReceiveCommand(string Context, long RetCode, string RecognizedText);
	}
}
