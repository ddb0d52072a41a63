// Stand-in for the speech recognizer's interfaces: the same request codes as VoiceModuleReq,
// named as the recognizer's calls to ReceiveCommand see them.

namespace BRIVINO.Interfaces.Voice
{
	public enum VoiceReturnCode
	{
		Activated = 3,
		Recognized = 7,
		Deactivated = 8
	}
}
