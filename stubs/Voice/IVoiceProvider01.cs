// Stand-in for the speech recognizer's interfaces: the provider's second version.

namespace BRIVINO.Interfaces.Voice
{
	public interface IVoiceProvider01 : IVoiceProvider
	{
		/// <summary>
		/// True when the recognizer takes the international tooth vocabularies (two-digit and
		/// digit-by-digit tooth numbers).
		/// </summary>
		bool SupportVoiceProInterface01();
	}
}
