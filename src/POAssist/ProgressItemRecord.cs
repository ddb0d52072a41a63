using System;
using System.Xml.Serialization;
using Rallato.PORep;
using Rallato.PORep.Progress;

namespace Rallato.POAssist.Progress.Items
{
	/// <summary>
	/// A progress item as stored (table progress). Area is the quadrant or sextant number of a
	/// quadrant or sextant code.
	/// </summary>
	[XmlType("Item")]
	public class ProgressItemRecord
	{
		private ERallatoToothNumber[] m_teeth = new ERallatoToothNumber[0];

		[XmlAttribute("Id")]
		public int ItemId { get; set; }

		[XmlAttribute("Patient")]
		public int PatientId { get; set; }

		[XmlAttribute]
		public EProgressItemKind Kind { get; set; }

		[XmlAttribute]
		public DateTime Date { get; set; }

		[XmlAttribute("Code")]
		public int CodeId { get; set; }

		[XmlAttribute]
		public EChartStatus Status { get; set; }

		[XmlAttribute]
		public ERallatoToothNumber[] Teeth
		{
			get { return m_teeth; }
			set { m_teeth = value ?? new ERallatoToothNumber[0]; }
		}

		/// <summary>
		/// An empty list is not written (it would not read back).
		/// </summary>
		[XmlIgnore]
		public bool TeethSpecified
		{
			get { return m_teeth.Length > 0; }
			set { }
		}

		[XmlAttribute]
		public ERallatoToothNumber RangeStart { get; set; }

		[XmlAttribute]
		public ERallatoToothNumber RangeEnd { get; set; }

		[XmlAttribute]
		public short Area { get; set; }

		[XmlAttribute]
		public string Surface { get; set; }

		[XmlAttribute("Paint")]
		public SurfaceRestorationFlags PaintFlags { get; set; }

		[XmlAttribute("Provider")]
		public string ProviderId { get; set; }

		[XmlAttribute]
		public bool Invalid { get; set; }

		[XmlText]
		public string Note { get; set; }
	}
}
