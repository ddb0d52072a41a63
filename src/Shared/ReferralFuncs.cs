namespace Rallato.Shared.Legacy
{
	public static class ReferralFuncs
	{
		/// <summary>
		/// The dialog of the patient's referrals.
		/// </summary>
		public static void LaunchPatientNameReferralDlg(int patientId)
		{
			RallatoLauncherFuncs.RunPelneroDialog("PatReferral.exe", "/ID" + patientId);
		}
	}
}
