using Rallato.Shared.Legacy;

namespace Rallato.POAssist.Progress
{
	/// <summary>
	/// The patient's referral information.
	/// </summary>
	public class ReferralInfoObj
	{
		/// <summary>
		/// The program that sets a patient's related referral.
		/// </summary>
		internal const string RelatedReferralProgram = "RelatedRef.exe";

		internal ReferralInfoObj()
		{
		}

		/// <summary>
		/// Who referred the patient, or null.
		/// </summary>
		public string ReferredBy { get; internal set; }

		/// <summary>
		/// Opens the related-referral dialog for the patient.
		/// </summary>
		public void LaunchSetRelatedDlg(int patientId)
		{
			RallatoLauncherFuncs.LaunchPelneroApp(RelatedReferralProgram, "/ID" + patientId);
		}
	}
}
