using System;
using System.Xml.Serialization;

namespace Rallato.POAssist.Progress
{
	/// <summary>
	/// One change of a tooth position's dentition (table dentition).
	/// </summary>
	[XmlType("Change")]
	public class DentitionRecord
	{
		[XmlAttribute("Patient")]
		public int PatientId { get; set; }

		[XmlAttribute]
		public short Position { get; set; }

		[XmlAttribute]
		public EDentitionState State { get; set; }

		[XmlAttribute]
		public DateTime Date { get; set; }
	}
}
