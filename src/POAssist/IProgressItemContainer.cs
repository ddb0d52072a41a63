using System;
using Rallato.PORep;

namespace Rallato.POAssist.Progress.Items
{
	/// <summary>
	/// One item of a patient's progress notes, as the notes list and the chart read it.
	/// </summary>
	public interface IProgressItemContainer
	{
		/// <summary>
		/// The item's id in the progress table; 0 until it is added.
		/// </summary>
		int ItemId { get; }

		EProgressItemKind Kind { get; }

		DateTime Date { get; }

		/// <summary>
		/// The teeth the item is on; empty when it is on none.
		/// </summary>
		ERallatoToothNumber[] AffectedTeeth { get; }

		/// <summary>
		/// The teeth in the practice's numbering ("3", "3-6", "3,5", "A"), or the quadrant
		/// ("UR") or sextant ("S1").
		/// </summary>
		string ToothString { get; }

		/// <summary>
		/// The surface letters, e.g. "MOD"; empty when none.
		/// </summary>
		string Surface { get; }

		ESurfaces Surfaces { get; }

		/// <summary>
		/// The item's procedure code, or null when it has none.
		/// </summary>
		ProcedureCodeRecord ProcedureCode { get; }

		string AdaCode { get; }

		string Description { get; }

		EChartStatus ChartStatus { get; }

		/// <summary>
		/// The short status text: TP, C, E, EO, Cond, ...
		/// </summary>
		string StatusString { get; }

		string ProviderId { get; }

		/// <summary>
		/// The item's note text.
		/// </summary>
		string Note { get; }

		/// <summary>
		/// For a condition: it no longer applies (the filter's ViewInvalidCondition says how such
		/// conditions show).
		/// </summary>
		bool IsInvalid { get; }
	}
}
