using Rallato.POAssist;
using Rallato.PORep;
using Rallato.POAssist.Progress.Mouth;

namespace Rallato.Shared.Settings.Chart
{
	/// <summary>
	/// Tooth numbers as the user reads them.
	/// </summary>
	public static class ToothFormatting
	{
		/// <summary>
		/// The text of a tooth (an ERallatoToothNumber value) in a numbering system.
		/// </summary>
		public static string GetToothNum(int toothNumber, ENumberSystem numberSystem)
		{
			EToothNumberingSystem numbering = numberSystem == ENumberSystem.FDI ? EToothNumberingSystem.FDI : EToothNumberingSystem.UniversalNumbering;
			return MouthFilter.GetToothString((ERallatoToothNumber)toothNumber, numbering);
		}
	}
}
