using System.Xml.Serialization;
using Rallato.PORep;

namespace Rallato.POAssist
{
	/// <summary>
	/// A procedure code (table procedurecodes). RemoveTooth is 1 for a code that takes the tooth
	/// out and 2 for a code that toggles the tooth's existence.
	/// </summary>
	[XmlType("Code")]
	public class ProcedureCodeRecord
	{
		public ProcedureCodeRecord()
		{
		}

		/// <summary>
		/// The code with that id; CodeId stays 0 when there is none.
		/// </summary>
		public ProcedureCodeRecord(int codeId)
		{
			ProcedureCodeRecord code = RallatoSysCache.ProcedureCodes.LookUpById(codeId);
			if (code != null)
			{
				CodeId = code.CodeId;
				ADACode = code.ADACode;
				Description = code.Description;
				Category = code.Category;
				RemoveTooth = code.RemoveTooth;
				TreatmentArea = code.TreatmentArea;
				AdditionalCodesFlag = code.AdditionalCodesFlag;
				RangeStart = code.RangeStart;
				RangeEnd = code.RangeEnd;
				PaintId = code.PaintId;
			}
		}

		[XmlAttribute("Id")]
		public int CodeId { get; set; }

		[XmlAttribute("ADA")]
		public string ADACode { get; set; }

		[XmlAttribute]
		public string Description { get; set; }

		/// <summary>
		/// The id of the code's ProcedureCategory.
		/// </summary>
		[XmlAttribute]
		public int Category { get; set; }

		[XmlAttribute]
		public int RemoveTooth { get; set; }

		[XmlAttribute("Area")]
		public EProcedureTreatmentArea TreatmentArea { get; set; }

		[XmlAttribute("Flag")]
		public EAdditionalCodesFlag AdditionalCodesFlag { get; set; }

		[XmlAttribute]
		public int RangeStart { get; set; }

		[XmlAttribute]
		public int RangeEnd { get; set; }

		[XmlAttribute("Paint")]
		public EPaintType PaintId { get; set; }
	}
}
