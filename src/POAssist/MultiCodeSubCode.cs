using System.Xml.Serialization;
using Rallato.PORep;

namespace Rallato.POAssist
{
	/// <summary>
	/// One code of a multi-code, with the quadrant, sextant, surfaces or tooth it fixes.
	/// </summary>
	public class MultiCodeSubCode
	{
		[XmlAttribute]
		public int CodeId { get; set; }

		[XmlAttribute]
		public EProcedureQuadrant Quadrant { get; set; }

		[XmlAttribute]
		public EProcedureSextant Sextant { get; set; }

		[XmlAttribute]
		public bool Mesial { get; set; }

		[XmlAttribute]
		public bool Occlusal { get; set; }

		[XmlAttribute]
		public bool Distal { get; set; }

		[XmlAttribute]
		public bool Facial { get; set; }

		[XmlAttribute]
		public bool Lingual { get; set; }

		[XmlAttribute]
		public bool ClassFive { get; set; }

		[XmlAttribute("Tooth")]
		public ERallatoToothNumber ToothNumber { get; set; }

		/// <summary>
		/// Whether the sub code fixes at least one surface.
		/// </summary>
		public bool SurfaceSelected()
		{
			return Mesial || Occlusal || Distal || Facial || Lingual || ClassFive;
		}
	}
}
