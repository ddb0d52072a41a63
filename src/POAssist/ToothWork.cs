using System;
using Rallato.PORep;
using Rallato.PORep.Progress;
using Rallato.POAssist.Progress.Items;

namespace Rallato.POAssist.Progress.Mouth
{
	/// <summary>
	/// One piece of work (procedure or condition) to paint on a tooth.
	/// </summary>
	public class ToothWork
	{
		internal ToothWork(IProgressItemContainer item, EChartStatus status)
		{
			Item = item;
			Status = status;
			ProcedureCodeRecord code = item.ProcedureCode;
			PaintType = code != null ? code.PaintId : EPaintType.None;
			RemovesTooth = code != null && code.RemoveTooth == 1;
			ProcedureContainer procedure = item as ProcedureContainer;
			RestorationFlags = procedure != null ? procedure.SurfaceRestorationCustomizationFlags : SurfaceRestorationFlags.None;
		}

		/// <summary>
		/// The progress item the work comes from.
		/// </summary>
		public IProgressItemContainer Item { get; private set; }

		/// <summary>
		/// The status whose colour paints it: TreatmentPlanned (and its variants), Completed,
		/// ExistingCurrent, ExistingOther or Condition.
		/// </summary>
		public EChartStatus Status { get; private set; }

		/// <summary>
		/// The surfaces it covers; None for work on the whole tooth.
		/// </summary>
		public ESurfaces Surfaces
		{
			get { return Item.Surfaces; }
		}

		/// <summary>
		/// How the work is drawn beyond its surfaces (crown, bridge, inlay, onlay), or None.
		/// </summary>
		public EPaintType PaintType { get; private set; }

		/// <summary>
		/// The cusps and pits a surface restoration covers.
		/// </summary>
		public SurfaceRestorationFlags RestorationFlags { get; private set; }

		/// <summary>
		/// The work takes the tooth out (an extraction).
		/// </summary>
		public bool RemovesTooth { get; private set; }

		public DateTime Date
		{
			get { return Item.Date; }
		}
	}
}
