using System;
using System.Collections.Generic;
using Rallato.Persist;
using Rallato.POAssist.Progress.Mouth;

namespace Rallato.POAssist.Progress
{
	/// <summary>
	/// A patient's dentition: for each tooth position 1–32 whether it holds the permanent tooth,
	/// the primary tooth or none, kept as dated changes so it can be read as of a date. A position
	/// with no primary tooth (MouthFilter.HasPrimaryTooth) cannot become primary.
	/// </summary>
	public class DentitionInfo
	{
		private const string Table = "dentition";
		private int m_patientId;
		private List<DentitionRecord> m_changes = new List<DentitionRecord>();

		internal DentitionInfo()
		{
		}

		/// <summary>
		/// Raised after the dentition was changed and saved, or loaded for another patient.
		/// </summary>
		public event EventHandler DentitionChanged;

		/// <summary>
		/// The position's state as of the day: its last change on or before it, permanent when
		/// there is none.
		/// </summary>
		public EDentitionState GetDentitionState(short toothPosition, DateTime asOf)
		{
			EDentitionState state = EDentitionState.Permanent;
			foreach (DentitionRecord change in m_changes)
			{
				if (change.Position == toothPosition && change.Date.Date <= asOf.Date)
				{
					state = change.State;
				}
			}
			return state;
		}

		/// <summary>
		/// Changes one position and saves it. False when there is no patient, the position is
		/// missing (for the primary/permanent requests) or cannot hold a primary tooth (for
		/// ToggleDentition and PrimaryDentition).
		/// </summary>
		public bool SetDentition(short toothPosition, EDentitionChangeRequest request)
		{
			List<DentitionRecord> added = new List<DentitionRecord>();
			bool result = Change(toothPosition, request, added);
			Save(added);
			return result;
		}

		/// <summary>
		/// Applies the request to every position it can apply to (the primary/permanent requests
		/// skip missing teeth and, for primary, positions without a primary tooth) and saves. False
		/// when there is no patient.
		/// </summary>
		public bool SetDentitionForAllTeeth(EDentitionChangeRequest request)
		{
			if (m_patientId == 0)
			{
				return false;
			}
			List<DentitionRecord> added = new List<DentitionRecord>();
			for (short position = 1; position <= 32; position++)
			{
				if (request == EDentitionChangeRequest.Toggle || GetDentitionState(position, DateTime.Now) != EDentitionState.Missing && (request == EDentitionChangeRequest.AdultDentition || MouthFilter.HasPrimaryTooth(position)))
				{
					Change(position, request, added);
				}
			}
			Save(added);
			return true;
		}

		/// <summary>
		/// Whether any position holds a primary tooth now.
		/// </summary>
		public bool HasPrimaryTeeth()
		{
			for (short position = 1; position <= 32; position++)
			{
				if (GetDentitionState(position, DateTime.Now) == EDentitionState.Primary)
				{
					return true;
				}
			}
			return false;
		}

		internal void Load(int patientId)
		{
			m_patientId = patientId;
			m_changes = XmlTable.Load<DentitionRecord>(Table).FindAll(delegate(DentitionRecord r) { return r.PatientId == patientId; });
			RaiseChanged();
		}

		private bool Change(short position, EDentitionChangeRequest request, List<DentitionRecord> added)
		{
			if (m_patientId == 0 || position < 1 || position > 32)
			{
				return false;
			}
			DateTime now = DateTime.Now;
			EDentitionState current = GetDentitionState(position, now);
			EDentitionState state;
			if (request == EDentitionChangeRequest.Toggle)
			{
				state = current == EDentitionState.Missing ? LastPresentState(position) : EDentitionState.Missing;
			}
			else if (current == EDentitionState.Missing || request != EDentitionChangeRequest.AdultDentition && !MouthFilter.HasPrimaryTooth(position))
			{
				return false;
			}
			else if (request == EDentitionChangeRequest.ToggleDentition)
			{
				state = current == EDentitionState.Primary ? EDentitionState.Permanent : EDentitionState.Primary;
			}
			else
			{
				state = request == EDentitionChangeRequest.PrimaryDentition ? EDentitionState.Primary : EDentitionState.Permanent;
			}
			if (state != current)
			{
				DentitionRecord change = new DentitionRecord();
				change.PatientId = m_patientId;
				change.Position = position;
				change.State = state;
				change.Date = now;
				m_changes.Add(change);
				added.Add(change);
			}
			return true;
		}

		private EDentitionState LastPresentState(short position)
		{
			EDentitionState state = EDentitionState.Permanent;
			foreach (DentitionRecord change in m_changes)
			{
				if (change.Position == position && change.State != EDentitionState.Missing)
				{
					state = change.State;
				}
			}
			return state;
		}

		private void Save(List<DentitionRecord> added)
		{
			if (added.Count == 0)
			{
				return;
			}
			List<DentitionRecord> table = XmlTable.Load<DentitionRecord>(Table);
			table.AddRange(added);
			XmlTable.Save(Table, table);
			RaiseChanged();
		}

		private void RaiseChanged()
		{
			if (DentitionChanged != null)
			{
				DentitionChanged(this, EventArgs.Empty);
			}
		}
	}
}
