using System.Collections.Generic;
using System.Xml.Serialization;
using Rallato.Persist;

namespace Rallato.POAssist.Progress.TxCases
{
	/// <summary>
	/// A treatment case of a patient (table txcases): a named group of the patient's procedures
	/// (their progress ItemIds) with a status.
	/// </summary>
	[XmlType("Case")]
	public class TxCase
	{
		private const string Table = "txcases";

		private int[] m_itemIds = new int[0];

		[XmlAttribute("Id")]
		public int CaseId { get; set; }

		[XmlAttribute("Patient")]
		public int PatientId { get; set; }

		[XmlAttribute]
		public string Name { get; set; }

		[XmlAttribute]
		public ETxCaseStatus Status { get; set; }

		/// <summary>
		/// The ItemIds of the case's procedures.
		/// </summary>
		[XmlAttribute("Items")]
		public int[] ItemIds
		{
			get { return m_itemIds; }
			set { m_itemIds = value ?? new int[0]; }
		}

		/// <summary>
		/// An empty list is not written (it would not read back).
		/// </summary>
		[XmlIgnore]
		public bool ItemIdsSpecified
		{
			get { return m_itemIds.Length > 0; }
			set { }
		}

		/// <summary>
		/// The patient's cases, in table order.
		/// </summary>
		public static TxCase[] LoadByPatient(int patientId)
		{
			return XmlTable.Load<TxCase>(Table).FindAll(delegate(TxCase c) { return c.PatientId == patientId; }).ToArray();
		}

		/// <summary>
		/// Saves the case in place of the stored one with its id.
		/// </summary>
		public void Save()
		{
			List<TxCase> table = XmlTable.Load<TxCase>(Table);
			int index = table.FindIndex(delegate(TxCase c) { return c.CaseId == CaseId; });
			if (index < 0)
			{
				table.Add(this);
			}
			else
			{
				table[index] = this;
			}
			XmlTable.Save(Table, table);
		}
	}

	public enum ETxCaseStatus
	{
		None,
		Proposed,
		Accepted,
		Rejected,
		Completed
	}
}
