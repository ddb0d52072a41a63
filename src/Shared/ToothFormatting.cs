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
		/// The text of a tooth (an ERallatoToothNumber value) in a numbering system. In FDI the
		/// first digit is the quadrant (1-4, primary teeth 5-8) and the second counts from the
		/// midline.
		/// </summary>
		public static string GetToothNum(int toothNumber, ENumberSystem numberSystem)
		{
			ERallatoToothNumber tooth = (ERallatoToothNumber)toothNumber;
			if (numberSystem == ENumberSystem.Universal)
			{
				return MouthFilter.GetToothString(tooth);
			}
			// Positions run 1-32 along the chart, eight to a quadrant, from the upper right.
			int position = MouthFilter.GetToothPosition(tooth);
			int quadrant = (position - 1) / 8;
			int fromMidline = quadrant % 2 == 0 ? 8 * quadrant + 9 - position : position - 8 * quadrant;
			int firstDigit = quadrant + (toothNumber > 32 ? 5 : 1);
			return (firstDigit * 10 + fromMidline).ToString();
		}
	}
}
