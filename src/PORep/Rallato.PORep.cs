/*
 * Enumerations that the chart and its selection forms share for teeth, treatment areas, chart
 * status and paint types; where values are written out, reordering the members does not change
 * their numbers.
 */
namespace Rallato.PORep
{
	/// <summary>
	/// Short-backed, like ToothState.Position: 1 to 32 are the permanent teeth, 33 to 52 the twenty
	/// primary teeth A to T, and 0 means none.
	/// </summary>
	public enum ERallatoToothNumber : short
	{
		None = 0,
		Tooth1 = 1,
		Tooth2 = 2,
		Tooth3 = 3,
		Tooth4 = 4,
		Tooth5 = 5,
		Tooth6 = 6,
		Tooth7 = 7,
		Tooth8 = 8,
		Tooth9 = 9,
		Tooth10 = 10,
		Tooth11 = 11,
		Tooth12 = 12,
		Tooth13 = 13,
		Tooth14 = 14,
		Tooth15 = 15,
		Tooth16 = 16,
		Tooth17 = 17,
		Tooth18 = 18,
		Tooth19 = 19,
		Tooth20 = 20,
		Tooth21 = 21,
		Tooth22 = 22,
		Tooth23 = 23,
		Tooth24 = 24,
		Tooth25 = 25,
		Tooth26 = 26,
		Tooth27 = 27,
		Tooth28 = 28,
		Tooth29 = 29,
		Tooth30 = 30,
		Tooth31 = 31,
		Tooth32 = 32,
		/// <summary>
		/// The primary letters run on from 32 in alphabetical order, so a letter's value is 32 plus
		/// its place in the alphabet; K, the eleventh letter, is 43.
		/// </summary>
		ToothA = 33,
		ToothB = 34,
		ToothC = 35,
		ToothD = 36,
		ToothE = 37,
		ToothF = 38,
		ToothG = 39,
		ToothH = 40,
		ToothI = 41,
		ToothJ = 42,
		ToothK = 43,
		ToothL = 44,
		ToothM = 45,
		ToothN = 46,
		ToothO = 47,
		ToothP = 48,
		ToothQ = 49,
		ToothR = 50,
		ToothS = 51,
		ToothT = 52
	}

	public enum EProcedureQuadrant
	{
		None = 0,
		UpperRight = 1,
		UpperLeft = 2,
		LowerLeft = 3,
		LowerRight = 4
	}

	public enum EProcedureSextant
	{
		None = 0,
		UpperRight = 1,
		UpperAnterior = 2,
		UpperLeft = 3,
		LowerLeft = 4,
		LowerAnterior = 5,
		LowerRight = 6
	}

	/// <summary>
	/// ToothWork carries one of these as the status whose colour paints the work; 0 is Undefined.
	/// </summary>
	public enum EChartStatus
	{
		Undefined = 0,
		TreatmentPlanned = 1,
		Completed = 2,
		ExistingCurrent = 3,
		ExistingOther = 4,
		Condition = 5,
		TreatmentPlannedByDefault = 6,
		TreatmentProposedByDefault = 7,
		Estimate = 8,
		Referred = 9
	}

	public enum EProcedureTreatmentArea
	{
		Tooth,
		TeethInArea,
		Appliance,
		Quad,
		Sextant,
		ToothRange,
		ArchRange
	}

	/// <summary>
	/// The members after None take the implicit values 1 and 2.
	/// </summary>
	public enum EAdditionalCodesFlag
	{
		None = 0,
		ToothRangeRequired,
		ArchRangeRequired
	}

	/// <summary>
	/// How a code's work is painted on the tooth beyond its surfaces; None for plain work.
	/// </summary>
	public enum EPaintType
	{
		None = 0,
		Bridge,
		Crown,
		Inlay,
		Onlay
	}
}
