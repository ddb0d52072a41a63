using System.Xml.Serialization;

namespace Rallato.POAssist.CNSupport
{
	/// <summary>
	/// A clinical-note template (table cntemplates): the text appended to a note, listed by its
	/// description and spoken by its voice command.
	/// </summary>
	[XmlType("Template")]
	public class CNTemplate
	{
		[XmlAttribute]
		public string Description { get; set; }

		[XmlAttribute]
		public string VoiceCommand { get; set; }

		[XmlText]
		public string Text { get; set; }
	}
}
