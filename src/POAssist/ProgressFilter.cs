using System;
using System.Collections.Generic;
using Rallato.PORep;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.Mouth;

namespace Rallato.POAssist.Progress
{
	/// <summary>
	/// Which of a patient's progress items are shown: by kind and status, date range, providers,
	/// teeth, and how invalid conditions show. MouthFilter is the mouth state built from the items
	/// it lets through, kept up to date as the items, the dentition or the filter change.
	/// A new filter lets every item through.
	/// </summary>
	public class ProgressFilter
	{
		private ProgressItems m_items;
		private MouthState m_mouth = new MouthState();
		private DateTime m_fromDate = DateTime.MinValue;
		private DateTime m_toDate = DateTime.MaxValue;
		private bool m_viewTreatmentPlan = true;
		private bool m_viewConditions = true;
		private bool m_viewCompletedWork = true;
		private bool m_viewExistingWork = true;
		private bool m_viewExams = true;
		private bool m_viewProgressNotes = true;
		private bool m_viewClinicalNotes = true;
		private bool m_viewReferrals = true;
		private Provider[] m_viewProviders;
		private ERallatoToothNumber[] m_viewBySelectedTeeth;
		private EViewInvalidCondition m_viewInvalidCondition = EViewInvalidCondition.DoNotView;

		public ProgressFilter(ProgressItems items)
		{
			m_items = items;
			m_items.ItemsChangedEvent += delegate(ProgressItems sender, IProgressItemContainer[] changed) { BuildMouth(); };
			m_items.Dentition.DentitionChanged += delegate(object sender, EventArgs e) { BuildMouth(); };
			BuildMouth();
		}

		/// <summary>
		/// Raised after each change of a setting.
		/// </summary>
		public event FilterModified FilterModifiedEvent;

		/// <summary>
		/// The items the filter works on.
		/// </summary>
		public ProgressItems Items
		{
			get { return m_items; }
		}

		/// <summary>
		/// The mouth state of the items the filter lets through; always the same object.
		/// </summary>
		public MouthState MouthFilter
		{
			get { return m_mouth; }
		}

		/// <summary>
		/// The first day shown; DateTime.MinValue for no bound.
		/// </summary>
		public DateTime FromDate
		{
			get { return m_fromDate; }
			set { m_fromDate = value; Modified(); }
		}

		/// <summary>
		/// The last day shown; DateTime.MaxValue for no bound. The dentition is painted as of it.
		/// </summary>
		public DateTime ToDate
		{
			get { return m_toDate; }
			set { m_toDate = value; Modified(); }
		}

		/// <summary>
		/// Treatment-planned (and estimated) procedures.
		/// </summary>
		public bool ViewTreatementPlan
		{
			get { return m_viewTreatmentPlan; }
			set { m_viewTreatmentPlan = value; Modified(); }
		}

		public bool ViewConditions
		{
			get { return m_viewConditions; }
			set { m_viewConditions = value; Modified(); }
		}

		public bool ViewCompletedWork
		{
			get { return m_viewCompletedWork; }
			set { m_viewCompletedWork = value; Modified(); }
		}

		/// <summary>
		/// Existing, existing-other and referred procedures.
		/// </summary>
		public bool ViewExistingWork
		{
			get { return m_viewExistingWork; }
			set { m_viewExistingWork = value; Modified(); }
		}

		public bool ViewExams
		{
			get { return m_viewExams; }
			set { m_viewExams = value; Modified(); }
		}

		/// <summary>
		/// Procedure notes.
		/// </summary>
		public bool ViewProgressNotes
		{
			get { return m_viewProgressNotes; }
			set { m_viewProgressNotes = value; Modified(); }
		}

		public bool ViewClinicalNotes
		{
			get { return m_viewClinicalNotes; }
			set { m_viewClinicalNotes = value; Modified(); }
		}

		public bool ViewReferrals
		{
			get { return m_viewReferrals; }
			set { m_viewReferrals = value; Modified(); }
		}

		/// <summary>
		/// Only these providers' items; null for all.
		/// </summary>
		public Provider[] ViewProviders
		{
			get { return m_viewProviders; }
			set { m_viewProviders = value; Modified(); }
		}

		/// <summary>
		/// Only items on these teeth (matched by position); null or empty for all.
		/// </summary>
		public ERallatoToothNumber[] ViewBySelectedTeeth
		{
			get { return m_viewBySelectedTeeth; }
			set { m_viewBySelectedTeeth = value; Modified(); }
		}

		/// <summary>
		/// Invalid conditions: not shown, shown with the conditions, or shown with the existing
		/// work (and painted as existing work).
		/// </summary>
		public EViewInvalidCondition ViewInvalidCondition
		{
			get { return m_viewInvalidCondition; }
			set { m_viewInvalidCondition = value; Modified(); }
		}

		/// <summary>
		/// Sets the filter to what the chart paints by default: treatment plan, conditions,
		/// completed and existing work of every date, provider and tooth, no notes, exams or
		/// referrals, invalid conditions not shown.
		/// </summary>
		public void SetToDefaultChartingState()
		{
			m_fromDate = DateTime.MinValue;
			m_toDate = DateTime.MaxValue;
			m_viewTreatmentPlan = m_viewConditions = m_viewCompletedWork = m_viewExistingWork = true;
			m_viewExams = m_viewProgressNotes = m_viewClinicalNotes = m_viewReferrals = false;
			m_viewProviders = null;
			m_viewBySelectedTeeth = null;
			m_viewInvalidCondition = EViewInvalidCondition.DoNotView;
			Modified();
		}

		/// <summary>
		/// The items the filter lets through, in date order.
		/// </summary>
		public IProgressItemContainer[] FilteredItems
		{
			get
			{
				List<IProgressItemContainer> items = new List<IProgressItemContainer>();
				foreach (IProgressItemContainer item in m_items)
				{
					if (Includes(item))
					{
						items.Add(item);
					}
				}
				return items.ToArray();
			}
		}

		/// <summary>
		/// Whether the filter lets the item through.
		/// </summary>
		public bool Includes(IProgressItemContainer item)
		{
			if (item.Date.Date < m_fromDate.Date || item.Date.Date > m_toDate.Date)
			{
				return false;
			}
			if (m_viewProviders != null && Array.Find(m_viewProviders, delegate(Provider p) { return p.ProviderId == item.ProviderId; }) == null)
			{
				return false;
			}
			if (m_viewBySelectedTeeth != null && m_viewBySelectedTeeth.Length > 0 && !OnSelectedTeeth(item))
			{
				return false;
			}
			switch (item.Kind)
			{
				case EProgressItemKind.Procedure:
					if (item.ChartStatus == EChartStatus.Completed)
					{
						return m_viewCompletedWork;
					}
					if (ProgressItemContainer.IsExisting(item.ChartStatus))
					{
						return m_viewExistingWork;
					}
					return ProgressItemContainer.IsTreatmentPlanned(item.ChartStatus) && m_viewTreatmentPlan;
				case EProgressItemKind.Condition:
					if (!item.IsInvalid)
					{
						return m_viewConditions;
					}
					return m_viewInvalidCondition == EViewInvalidCondition.ViewWithConditions ? m_viewConditions : m_viewInvalidCondition == EViewInvalidCondition.ViewWithExisting && m_viewExistingWork;
				case EProgressItemKind.Exam:
					return m_viewExams;
				case EProgressItemKind.ProcedureNote:
					return m_viewProgressNotes;
				case EProgressItemKind.ClinicalNote:
					return m_viewClinicalNotes;
				default:
					return m_viewReferrals;
			}
		}

		private bool OnSelectedTeeth(IProgressItemContainer item)
		{
			foreach (ERallatoToothNumber tooth in item.AffectedTeeth)
			{
				foreach (ERallatoToothNumber selected in m_viewBySelectedTeeth)
				{
					if (Mouth.MouthFilter.GetToothPosition(tooth) == Mouth.MouthFilter.GetToothPosition(selected))
					{
						return true;
					}
				}
			}
			return false;
		}

		private static bool PaintsTeeth(IProgressItemContainer item)
		{
			ProcedureCodeRecord code = item.ProcedureCode;
			return (item.Kind == EProgressItemKind.Procedure || item.Kind == EProgressItemKind.Condition) && (code == null || code.TreatmentArea != EProcedureTreatmentArea.Quad && code.TreatmentArea != EProcedureTreatmentArea.Sextant);
		}

		private void Modified()
		{
			BuildMouth();
			if (FilterModifiedEvent != null)
			{
				FilterModifiedEvent(this, new POAEventArgs(EInfoChangedReason.Modified));
			}
		}

		/// <summary>
		/// Fills the mouth state: each position's tooth as of ToDate, the procedures and
		/// conditions on it that the filter lets through (not quadrant or sextant work, which is
		/// on no tooth in particular), missing when the dentition says so or
		/// shown completed or existing work took it out.
		/// </summary>
		private void BuildMouth()
		{
			EDentitionState[] dentition = new EDentitionState[32];
			bool[] missing = new bool[32];
			List<ToothWork>[] work = new List<ToothWork>[32];
			for (short position = 1; position <= 32; position++)
			{
				dentition[position - 1] = m_items.Dentition.GetDentitionState(position, m_toDate);
				missing[position - 1] = dentition[position - 1] == EDentitionState.Missing;
				work[position - 1] = new List<ToothWork>();
			}
			foreach (IProgressItemContainer item in FilteredItems)
			{
				if (!PaintsTeeth(item))
				{
					continue;
				}
				EChartStatus status = item.Kind == EProgressItemKind.Condition && item.IsInvalid && m_viewInvalidCondition == EViewInvalidCondition.ViewWithExisting ? EChartStatus.ExistingCurrent : item.ChartStatus;
				ToothWork toothWork = new ToothWork(item, status);
				foreach (ERallatoToothNumber tooth in item.AffectedTeeth)
				{
					short position = Mouth.MouthFilter.GetToothPosition(tooth);
					if (position != 0 && Mouth.MouthFilter.RallatoToothNumber(position, dentition[position - 1]) == tooth)
					{
						work[position - 1].Add(toothWork);
						missing[position - 1] |= toothWork.RemovesTooth && !ProgressItemContainer.IsTreatmentPlanned(status);
					}
				}
			}
			ToothState[] teeth = new ToothState[32];
			for (short position = 1; position <= 32; position++)
			{
				teeth[position - 1] = new ToothState(position, dentition[position - 1], work[position - 1].ToArray(), missing[position - 1]);
			}
			m_mouth.Set(teeth);
		}
	}
}
