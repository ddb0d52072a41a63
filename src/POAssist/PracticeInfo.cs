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

		/// <summary>
		/// When set, the chart's title shows the patient's last name and first initial only.
		/// </summary>
		[XmlAttribute]
		public bool ChartNamePrivacy { get; set; }
	}
}
