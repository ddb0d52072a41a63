using System;
using Rallato.Persist;
using System.Xml.Serialization;

namespace Rallato.POAssist
{
	/// <summary>
	/// A multi-code (table multicodes): the procedure code of category 999 it belongs to, and the
	/// codes it posts. Type 1 builds a bridge over a tooth range (SubCodes[0] on the teeth between
	/// the ends, SubCodes[1] on the ends); any other type posts its sub codes as they are.
	/// </summary>
	[XmlType("MultiCode")]
	public class MultiCodeRecord
	{
		public MultiCodeRecord()
		{
			SubCodes = new MultiCodeSubCode[0];
		}

		/// <summary>
		/// The multi-code records of that ADA code (case ignored).
		/// </summary>
		public static EntityCollection LoadByADACode(string adaCode)
		{
			return new EntityCollection(XmlTable.Load<MultiCodeRecord>("multicodes").FindAll(delegate(MultiCodeRecord m) { return String.Equals(m.ADACode, adaCode, StringComparison.OrdinalIgnoreCase); }));
		}

		[XmlAttribute("ADA")]
		public string ADACode { get; set; }

		[XmlAttribute]
		public int Enabled { get; set; }

		[XmlAttribute]
		public int Type { get; set; }

		[XmlIgnore]
		public int NumOfCodes
		{
			get { return SubCodes.Length; }
		}

		[XmlElement("Sub")]
		public MultiCodeSubCode[] SubCodes { get; set; }
	}
}
