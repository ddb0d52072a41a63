using System.Drawing;
using System.Xml.Serialization;

namespace Rallato.PORep.Notation
{
	/// <summary>
	/// One stroke of a chart notation: its points (in the chart's coordinates), colour and width.
	/// </summary>
	public class NotationStroke
	{
		public NotationStroke()
		{
			Points = new Point[0];
		}

		[XmlIgnore]
		public Color Color
		{
			get { return Color.FromArgb(Argb); }
			set { Argb = value.ToArgb(); }
		}

		[XmlAttribute("Color")]
		public int Argb { get; set; }

		[XmlAttribute]
		public float Width { get; set; }

		[XmlElement("P")]
		public Point[] Points { get; set; }
	}
}
