using System;
using System.Drawing;
using System.IO;
using Rallato.POAssist.Progress.Items;
using Rallato.Shared.Nondb;

namespace Rallato.POAssist
{
	/// <summary>
	/// The patient the chart shows. One object serves the form's whole life: Select, Clear and
	/// Refresh load into it (and into its one Progress) and raise InfoChangedEvent.
	/// </summary>
	public class Patient
	{
		private PatientRecord m_record = new PatientRecord();
		private Rallato.POAssist.Progress.Progress m_progress = new Rallato.POAssist.Progress.Progress();

		public Patient()
		{
		}

		/// <summary>
		/// Raised by Select (InitialAssignment, or Cleared for an unknown id), Clear (Cleared),
		/// Refresh and the Kl(u)dge_Refresh methods (Modified).
		/// </summary>
		public event InfoChanged InfoChangedEvent;

		/// <summary>
		/// The patient's progress items, dentition and referral info; the same object for the
		/// patient object's whole life.
		/// </summary>
		public Rallato.POAssist.Progress.Progress Progress
		{
			get { return m_progress; }
		}

		public int PatientId
		{
			get { return m_record.PatientId; }
		}

		/// <summary>
		/// Whether a patient is selected.
		/// </summary>
		public bool IsValid
		{
			get { return m_record.PatientId != 0; }
		}

		/// <summary>
		/// "Last, First Middle (Preferred)".
		/// </summary>
		public string Name_LFMP
		{
			get { return m_record.Name_LFMP; }
		}

		/// <summary>
		/// "Last, First Middle".
		/// </summary>
		public string Name_LFM
		{
			get { return m_record.Name_LFM; }
		}

		/// <summary>
		/// The name the chart's title shows.
		/// </summary>
		public string Name_LFMP_Chart_PRIVACY
		{
			get { return Name_LFMP; }
		}

		public string LastName
		{
			get { return m_record.LastName; }
		}

		public string FirstName
		{
			get { return m_record.FirstName; }
		}

		public string MiddleName
		{
			get { return m_record.MiddleName; }
		}

		public string PreferredName
		{
			get { return m_record.PreferredName; }
		}

		public EPatientStatus PatientStatus
		{
			get { return m_record.Status; }
		}

		public string PrimaryProviderId
		{
			get { return m_record.PrimaryProviderId; }
		}

		/// <summary>
		/// The primary provider's user record, or null.
		/// </summary>
		public Provider PrimaryProvider
		{
			get { return RallatoSysCache.Users.FindById(m_record.PrimaryProviderId); }
		}

		/// <summary>
		/// The patient responsible for the account; the patient itself when the record names none.
		/// </summary>
		public int GuarantorId
		{
			get { return m_record.GuarantorId != 0 ? m_record.GuarantorId : m_record.PatientId; }
		}

		/// <summary>
		/// The EPatientIconFlags bits: those the record keeps (Rx, Health, Perio, DocCenter), read
		/// again as the other programs keep them, Refer when the patient was referred or has
		/// referral items, TreatmentPlanner when the patient has treatment-planned procedures.
		/// </summary>
		public long GetPatientIconsStatus
		{
			get
			{
				long flags = Reread().IconFlags & (long)(EPatientIconFlags.Rx | EPatientIconFlags.Health | EPatientIconFlags.Perio | EPatientIconFlags.DocCenter);
				if (!String.IsNullOrEmpty(m_progress.ReferralInfo.ReferredBy))
				{
					flags |= (long)EPatientIconFlags.Refer;
				}
				foreach (IProgressItemContainer item in m_progress.Items)
				{
					if (item.Kind == EProgressItemKind.Referral)
					{
						flags |= (long)EPatientIconFlags.Refer;
					}
					else if (item.Kind == EProgressItemKind.Procedure && ProgressItemContainer.IsTreatmentPlanned(item.ChartStatus))
					{
						flags |= (long)EPatientIconFlags.TreatmentPlanner;
					}
				}
				return flags;
			}
		}

		public bool HasMedicalAlerts
		{
			get { return !String.IsNullOrEmpty(m_record.MedicalAlert); }
		}

		/// <summary>
		/// The medical alert text, or null.
		/// </summary>
		public string MedicalAlert
		{
			get { return m_record.MedicalAlert; }
		}

		/// <summary>
		/// 1 when the patient has an alert, 0 when not.
		/// </summary>
		public int PatientAlert
		{
			get { return String.IsNullOrEmpty(m_record.AlertText) ? 0 : 1; }
		}

		/// <summary>
		/// The patient alert text, or null.
		/// </summary>
		public string AlertText
		{
			get { return m_record.AlertText; }
		}

		/// <summary>
		/// The patient's picture scaled to the size, or null when the patient has none.
		/// </summary>
		public Image GetPatientPicture(int width, int height)
		{
			if (String.IsNullOrEmpty(m_record.Picture))
			{
				return null;
			}
			string file = RegFuncs.GetDatabasePath() + m_record.Picture;
			if (!File.Exists(file))
			{
				return null;
			}
			using (Image picture = Image.FromFile(file))
			{
				return new Bitmap(picture, width, height);
			}
		}

		/// <summary>
		/// Loads the patient and its progress; raises InfoChangedEvent with InitialAssignment, or
		/// with Cleared when there is no such patient.
		/// </summary>
		public void Select(int patientId)
		{
			Load(PatientRecord.Load(patientId));
			Notify(IsValid ? EInfoChangedReason.InitialAssignment : EInfoChangedReason.Cleared);
		}

		/// <summary>
		/// Leaves no patient selected; raises InfoChangedEvent with Cleared when notify is set.
		/// </summary>
		public void Clear(bool notify)
		{
			Load(null);
			if (notify)
			{
				Notify(EInfoChangedReason.Cleared);
			}
		}

		/// <summary>
		/// Reloads the patient and its progress; raises InfoChangedEvent with Modified.
		/// </summary>
		public void Refresh()
		{
			if (IsValid)
			{
				Load(PatientRecord.Load(PatientId));
				Notify(EInfoChangedReason.Modified);
			}
		}

		/// <summary>
		/// Reloads the medical alert.
		/// </summary>
		public void Klugde_RefreshMedicalAlerts()
		{
			PatientRecord record = Reread();
			m_record.MedicalAlert = record.MedicalAlert;
			Notify(EInfoChangedReason.Modified);
		}

		/// <summary>
		/// Reloads the patient alert.
		/// </summary>
		public void Klugde_RefreshPatientAlerts()
		{
			PatientRecord record = Reread();
			m_record.AlertText = record.AlertText;
			Notify(EInfoChangedReason.Modified);
		}

		/// <summary>
		/// Reloads who referred the patient.
		/// </summary>
		public void Kludge_RefreshPatientReferral()
		{
			PatientRecord record = Reread();
			m_record.ReferredBy = record.ReferredBy;
			m_progress.ReferralInfo.ReferredBy = record.ReferredBy;
			Notify(EInfoChangedReason.Modified);
		}

		private PatientRecord Reread()
		{
			return PatientRecord.Load(PatientId) ?? new PatientRecord();
		}

		private void Load(PatientRecord record)
		{
			m_record = record ?? new PatientRecord();
			m_progress.Load(m_record);
		}

		private void Notify(EInfoChangedReason reason)
		{
			if (InfoChangedEvent != null)
			{
				InfoChangedEvent(this, new POAEventArgs(reason));
			}
		}

		[Flags]
		public enum EPatientIconFlags : long
		{
			Rx = 1,
			Refer = 2,
			TreatmentPlanner = 4,
			Health = 8,
			Perio = 16,
			DocCenter = 32
		}
	}
}
