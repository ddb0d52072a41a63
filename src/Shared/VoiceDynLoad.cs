using BRIVINO.Interfaces.Voice;

namespace Rallato.Shared.Nondb
{
	/// <summary>
	/// The voice settings and the voice provider the dialogs reach the recognizer through.
	/// </summary>
	public static class VoiceDynLoad
	{
		/// <summary>
		/// The injected provider; until then an uninitialized one, so dialogs see voice off.
		/// </summary>
		public static IVoiceProvider01 vp = new PassthroughVoiceProvider();

		/// <summary>
		/// Voice is on when [Voice] VoiceEnabled is 1.
		/// </summary>
		public static bool IsVoiceRegistrySet()
		{
			return RegFuncs.GetAppSettingsInt("Voice", "VoiceEnabled", 0) == 1;
		}

		public static void InjectVoiceProvider(IVoiceProvider01 provider)
		{
			vp = provider;
		}

		/// <summary>
		/// Tooth numbers are said digit by digit ("1 1") when [Voice] ToothDigitRecognition is 1.
		/// </summary>
		public static bool UsingToothDigitRecognition()
		{
			return RegFuncs.GetAppSettingsInt("Voice", "ToothDigitRecognition", 0) == 1;
		}
	}
}
