using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Rallato.Persist;

namespace Rallato.POAssist
{
	/// <summary>
	/// A patient's record (table patients). IconFlags holds the Patient.EPatientIconFlags bits
	/// the other programs keep (Rx, Health, Perio, DocCenter); Picture is a file name in the
	/// database folder.
	/// </summary>
	[XmlType("Patient")]
	public class PatientRecord
	{
		internal const string Table = "patients";

		[XmlAttribute("Id")]
		public int PatientId { get; set; }

		[XmlAttribute]
		public string LastName { get; set; }

		[XmlAttribute]
		public string FirstName { get; set; }

		[XmlAttribute]
		public string MiddleName { get; set; }

		[XmlAttribute]
		public string PreferredName { get; set; }

		[XmlAttribute]
		public EPatientStatus Status { get; set; }

		[XmlAttribute("Provider")]
		public string PrimaryProviderId { get; set; }

		[XmlAttribute("Guarantor")]
		public int GuarantorId { get; set; }

		[XmlAttribute]
		public string MedicalAlert { get; set; }

		[XmlAttribute]
		public string AlertText { get; set; }

		[XmlAttribute]
		public string ReferredBy { get; set; }

		[XmlAttribute]
		public long IconFlags { get; set; }

		[XmlAttribute(DataType = "date")]
		public DateTime LastVisitDate { get; set; }

		[XmlAttribute]
		public string Picture { get; set; }

		/// <summary>
		/// "Last, First Middle (Preferred)"; parts the record lacks are left out.
		/// </summary>
		[XmlIgnore]
		public string Name_LFMP
		{
			get { return String.IsNullOrEmpty(PreferredName) ? Name_LFM : Name_LFM + " (" + PreferredName + ")"; }
		}

		/// <summary>
		/// "Last, First Middle".
		/// </summary>
		[XmlIgnore]
		public string Name_LFM
		{
			get { return Join(Join(LastName, ", ", FirstName), " ", MiddleName); }
		}

		/// <summary>
		/// The patient records, in table order.
		/// </summary>
		public static List<PatientRecord> LoadAll()
		{
			return XmlTable.Load<PatientRecord>(Table);
		}

		/// <summary>
		/// The record with that id, or null.
		/// </summary>
		public static PatientRecord Load(int patientId)
		{
			return LoadAll().Find(delegate(PatientRecord r) { return r.PatientId == patientId; });
		}

		/// <summary>
		/// Joins two name parts with the separator, leaving out an empty part.
		/// </summary>
		internal static string Join(string first, string separator, string second)
		{
			if (String.IsNullOrEmpty(first))
			{
				return second ?? "";
			}
			return String.IsNullOrEmpty(second) ? first : first + separator + second;
		}
	}
}
