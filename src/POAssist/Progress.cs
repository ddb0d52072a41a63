using System;

namespace Rallato.POAssist.Progress
{
	/// <summary>
	/// A patient's progress: the items, the dentition and the referral info. The objects stay the
	/// same while patients are loaded into them.
	/// </summary>
	public class Progress
	{
		private DentitionInfo m_dentition = new DentitionInfo();
		private ProgressItems m_items;
		private ReferralInfoObj m_referralInfo = new ReferralInfoObj();

		internal Progress()
		{
			m_items = new ProgressItems(m_dentition);
		}

		public ProgressItems Items
		{
			get { return m_items; }
		}

		public DentitionInfo Dentition
		{
			get { return m_dentition; }
		}

		public ReferralInfoObj ReferralInfo
		{
			get { return m_referralInfo; }
		}

		internal void Load(PatientRecord patient)
		{
			m_referralInfo.ReferredBy = patient.ReferredBy;
			m_dentition.Load(patient.PatientId);
			m_items.Load(patient.PatientId);
		}

		/// <summary>
		/// Which procedures ProgressItems.LoadByFilter returns, by status; combine with |.
		/// </summary>
		[Flags]
		public enum EProgressFilterMask
		{
			/// <summary>
			/// Completed procedures.
			/// </summary>
			CompleteIncOrtho = 1,
			/// <summary>
			/// Existing, existing-other and referred procedures.
			/// </summary>
			PreviousTreatmentIncOrtho = 2,
			/// <summary>
			/// Treatment-planned and estimated procedures.
			/// </summary>
			InProgressIncOrtho = 4
		}
	}
}
