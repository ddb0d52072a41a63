using System.Xml.Serialization;

namespace Rallato.POAssist
{
	/// <summary>
	/// A category of procedure codes (table procedurecategories).
	/// </summary>
	[XmlType("Category")]
	public class ProcedureCategory
	{
		[XmlAttribute]
		public int Id { get; set; }

		[XmlAttribute]
		public string Name { get; set; }
	}
}
