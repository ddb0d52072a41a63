using System.Xml.Serialization;

namespace Rallato.POAssist
{
	/// <summary>
	/// The practice's record (table practice).
	/// </summary>
	[XmlType("Practice")]
	public class PracticeInfo
	{
		[XmlAttribute]
		public EBusinessRuleRegion BusinessRegion { get; set; }

		[XmlAttribute]
		public EToothNumberingSystem ToothNumberingSystem { get; set; }

	}
}
