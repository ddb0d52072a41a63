using Rallato.PORep;

namespace Rallato.POAssist.Progress.Mouth
{
	/// <summary>
	/// Tooth numbering. Positions 1–32 run along the chart in universal order (1 upper right
	/// molar … 16 upper left, 17 lower left … 32 lower right); permanent teeth are
	/// ERallatoToothNumber 1–32 at their own position, primary teeth A–J sit at positions 4–13
	/// and K–T at 20–29. Quadrants 1 UR, 2 UL, 3 LL, 4 LR; sextants 1–6 the same way round.
	/// </summary>
	public static class MouthFilter
	{
		/// <summary>
		/// Whether a primary tooth can sit at the position.
		/// </summary>
		public static bool HasPrimaryTooth(short toothPosition)
		{
			return toothPosition >= 4 && toothPosition <= 13 || toothPosition >= 20 && toothPosition <= 29;
		}

		/// <summary>
		/// The tooth at the position in that state: the primary tooth when the state is primary
		/// and the position has one, else the permanent tooth; None for a position outside 1–32.
		/// </summary>
		public static ERallatoToothNumber RallatoToothNumber(short toothPosition, EDentitionState state)
		{
			if (toothPosition < 1 || toothPosition > 32)
			{
				return ERallatoToothNumber.None;
			}
			if (state == EDentitionState.Primary && HasPrimaryTooth(toothPosition))
			{
				return ERallatoToothNumber.ToothA + (short)(toothPosition <= 13 ? toothPosition - 4 : toothPosition - 10);
			}
			return (ERallatoToothNumber)toothPosition;
		}

		/// <summary>
		/// The position of the tooth; 0 for None.
		/// </summary>
		public static short GetToothPosition(ERallatoToothNumber tooth)
		{
			if (IsPrimary(tooth))
			{
				int index = tooth - ERallatoToothNumber.ToothA;
				return (short)(index < 10 ? index + 4 : index + 10);
			}
			return tooth >= ERallatoToothNumber.Tooth1 && tooth <= ERallatoToothNumber.Tooth32 ? (short)tooth : (short)0;
		}

		/// <summary>
		/// Whether the tooth is a primary tooth (A–T).
		/// </summary>
		public static bool IsPrimary(ERallatoToothNumber tooth)
		{
			return tooth >= ERallatoToothNumber.ToothA && tooth <= ERallatoToothNumber.ToothT;
		}

		/// <summary>
		/// The tooth in the practice's numbering; empty for None.
		/// </summary>
		public static string GetToothString(ERallatoToothNumber tooth)
		{
			return GetToothString(tooth, RallatoSysCache.Practice.ToothNumberingSystem);
		}

		/// <summary>
		/// The tooth in that numbering: universal 1–32 and A–T, or FDI 11–48 and 51–85; empty for
		/// None.
		/// </summary>
		public static string GetToothString(ERallatoToothNumber tooth, EToothNumberingSystem numbering)
		{
			short position = GetToothPosition(tooth);
			if (position == 0)
			{
				return "";
			}
			if (numbering == EToothNumberingSystem.FDI)
			{
				// Counted from the midline: 1 central incisor … 8 third molar (5 second primary molar).
				int quadrant = (int)Quadrant(position);
				int fromMidline = quadrant == 1 ? 9 - position : quadrant == 2 ? position - 8 : quadrant == 3 ? 25 - position : position - 24;
				return ((IsPrimary(tooth) ? quadrant + 4 : quadrant) * 10 + fromMidline).ToString();
			}
			return IsPrimary(tooth) ? ((char)('A' + (tooth - ERallatoToothNumber.ToothA))).ToString() : ((short)tooth).ToString();
		}

		/// <summary>
		/// The quadrant of the position; None outside 1–32.
		/// </summary>
		public static EProcedureQuadrant Quadrant(short toothPosition)
		{
			if (toothPosition < 1 || toothPosition > 32)
			{
				return EProcedureQuadrant.None;
			}
			return (EProcedureQuadrant)((toothPosition - 1) / 8 + 1);
		}

		/// <summary>
		/// The sextant of the position (1–5, 6–11, 12–16, 17–21, 22–27, 28–32); None outside 1–32.
		/// </summary>
		public static EProcedureSextant Sextant(short toothPosition)
		{
			short[] lastPositions = { 5, 11, 16, 21, 27, 32 };
			for (int sextant = 0; sextant < lastPositions.Length; sextant++)
			{
				if (toothPosition >= 1 && toothPosition <= lastPositions[sextant])
				{
					return (EProcedureSextant)(sextant + 1);
				}
			}
			return EProcedureSextant.None;
		}

		/// <summary>
		/// Whether the tooth is an incisor (positions 7–10 and 23–26, permanent or primary).
		/// </summary>
		public static bool IsIncisor(ERallatoToothNumber tooth)
		{
			short position = GetToothPosition(tooth);
			return position >= 7 && position <= 10 || position >= 23 && position <= 26;
		}
	}
}
