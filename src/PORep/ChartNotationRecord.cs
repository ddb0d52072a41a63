using System.Collections.Generic;
using System.Xml.Serialization;
using Rallato.Persist;

namespace Rallato.PORep.Notation
{
	/// <summary>
	/// A patient's chart notations (table notations): the strokes drawn over the chart.
	/// </summary>
	[XmlType("Notation")]
	public class ChartNotationRecord
	{
		private const string Table = "notations";

		public ChartNotationRecord()
		{
			Strokes = new List<NotationStroke>();
		}

		[XmlAttribute("Patient")]
		public int PatientId { get; set; }

		[XmlElement("Stroke")]
		public List<NotationStroke> Strokes { get; set; }

		/// <summary>
		/// Loads the patient's strokes; true when the patient has any.
		/// </summary>
		public bool Load(int patientId)
		{
			ChartNotationRecord saved = XmlTable.Load<ChartNotationRecord>(Table).Find(delegate(ChartNotationRecord r) { return r.PatientId == patientId; });
			PatientId = patientId;
			Strokes = saved != null ? saved.Strokes : new List<NotationStroke>();
			return Strokes.Count > 0;
		}

		/// <summary>
		/// Saves the strokes in place of the patient's saved ones (none left when there are none).
		/// </summary>
		public void Save()
		{
			List<ChartNotationRecord> table = XmlTable.Load<ChartNotationRecord>(Table);
			table.RemoveAll(delegate(ChartNotationRecord r) { return r.PatientId == PatientId; });
			if (Strokes.Count > 0)
			{
				table.Add(this);
			}
			XmlTable.Save(Table, table);
		}
	}
}
