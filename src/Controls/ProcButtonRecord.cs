using System.Xml.Serialization;

namespace Rallato.Controls.ProcButtons
{
	/// <summary>
	/// One procedure button: its caption and the ADA codes it posts.
	/// </summary>
	[XmlType("button")]
	public class ProcButtonRecord
	{
		[XmlElement("caption")]
		public string Caption { get; set; }

		[XmlArray("codes"), XmlArrayItem("code")]
		public string[] Codes { get; set; }

		/// <summary>
		/// How the setup list shows the button.
		/// </summary>
		public override string ToString()
		{
			return Caption + "  [" + string.Join(", ", Codes) + "]";
		}
	}
}
