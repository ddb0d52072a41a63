using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Rallato.Persist;
using Rallato.POAssist.Progress.Items;

namespace Rallato.POAssist.Progress
{
	/// <summary>
	/// The selected patient's progress items (table progress), in date order: procedures as
	/// ProcedureContainer, the other kinds as ProgressItemContainer. ItemsChangedEvent tells of
	/// every load, addition and update; between SuspendEvents and ResumeEvents the changes are
	/// held back and told once at the end.
	/// </summary>
	public class ProgressItems : IEnumerable
	{
		private const string Table = "progress";
		private DentitionInfo m_dentition;
		private int m_patientId;
		private List<IProgressItemContainer> m_items = new List<IProgressItemContainer>();
		private int m_suspendCount;
		private List<IProgressItemContainer> m_held = new List<IProgressItemContainer>();

		internal ProgressItems(DentitionInfo dentition)
		{
			m_dentition = dentition;
		}

		/// <summary>
		/// Raised with the items added or updated, or with null after a load.
		/// </summary>
		public event ItemsChanged ItemsChangedEvent;

		/// <summary>
		/// The patient the items belong to; 0 for none.
		/// </summary>
		public int PatientId
		{
			get { return m_patientId; }
		}

		/// <summary>
		/// The same patient's dentition.
		/// </summary>
		public DentitionInfo Dentition
		{
			get { return m_dentition; }
		}

		public int Count
		{
			get { return m_items.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return m_items.GetEnumerator();
		}

		/// <summary>
		/// The procedures whose status the mask names.
		/// </summary>
		public IEnumerable LoadByFilter(Progress.EProgressFilterMask mask)
		{
			return m_items.Where(delegate(IProgressItemContainer item)
			{
				if (!(item is ProcedureContainer))
				{
					return false;
				}
				if (item.ChartStatus == PORep.EChartStatus.Completed)
				{
					return (mask & Progress.EProgressFilterMask.CompleteIncOrtho) != 0;
				}
				if (ProgressItemContainer.IsExisting(item.ChartStatus))
				{
					return (mask & Progress.EProgressFilterMask.PreviousTreatmentIncOrtho) != 0;
				}
				return ProgressItemContainer.IsTreatmentPlanned(item.ChartStatus) && (mask & Progress.EProgressFilterMask.InProgressIncOrtho) != 0;
			}).ToList();
		}

		/// <summary>
		/// Adds the item to the patient's progress and saves it (it gets its ItemId).
		/// </summary>
		public void Add(ProgressItemContainer item)
		{
			List<ProgressItemRecord> table = XmlTable.Load<ProgressItemRecord>(Table);
			item.Record.PatientId = m_patientId;
			item.Record.ItemId = table.Count == 0 ? 1 : table.Max(delegate(ProgressItemRecord r) { return r.ItemId; }) + 1;
			table.Add(item.Record);
			XmlTable.Save(Table, table);
			m_items.Add(item);
			Changed(item);
		}

		/// <summary>
		/// Saves the item's changes.
		/// </summary>
		public void Update(ProgressItemContainer item)
		{
			List<ProgressItemRecord> table = XmlTable.Load<ProgressItemRecord>(Table);
			int index = table.FindIndex(delegate(ProgressItemRecord r) { return r.ItemId == item.ItemId; });
			if (index < 0)
			{
				return;
			}
			table[index] = item.Record;
			XmlTable.Save(Table, table);
			Changed(item);
		}

		/// <summary>
		/// Holds change events back until the matching ResumeEvents; calls nest.
		/// </summary>
		public void SuspendEvents()
		{
			m_suspendCount++;
		}

		/// <summary>
		/// Ends one SuspendEvents; after the last, the held-back changes are told in one event.
		/// </summary>
		public void ResumeEvents()
		{
			if (m_suspendCount == 0 || --m_suspendCount > 0 || m_held.Count == 0)
			{
				return;
			}
			IProgressItemContainer[] held = m_held.ToArray();
			m_held.Clear();
			Raise(held);
		}

		internal void Load(int patientId)
		{
			m_patientId = patientId;
			m_held.Clear();
			m_items = XmlTable.Load<ProgressItemRecord>(Table)
				.Where(delegate(ProgressItemRecord r) { return r.PatientId == patientId && patientId != 0; })
				.OrderBy(delegate(ProgressItemRecord r) { return r.Date; })
				.Select(delegate(ProgressItemRecord r) { return r.Kind == EProgressItemKind.Procedure ? new ProcedureContainer(r) : new ProgressItemContainer(r); })
				.ToList<IProgressItemContainer>();
			Raise(null);
		}

		private void Changed(IProgressItemContainer item)
		{
			if (m_suspendCount > 0)
			{
				m_held.Add(item);
			}
			else
			{
				Raise(new IProgressItemContainer[] { item });
			}
		}

		private void Raise(IProgressItemContainer[] changedItems)
		{
			if (ItemsChangedEvent != null)
			{
				ItemsChangedEvent(this, changedItems);
			}
		}
	}
}
