// Stand-in for the speech recognizer's interfaces: the requests of SendCommand.

namespace BRIVINO.Interfaces.Voice
{
	public enum VoiceModuleReq
	{
		VMOD_SEND_CMD_MODE = 3,
		VMOD_ACTIVATE_MODE = 7,
		VMOD_UNLOAD_MODE = 8
	}
}
