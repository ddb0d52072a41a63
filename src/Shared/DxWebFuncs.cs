using System;

namespace Rallato.Shared.Legacy
{
	public static class DxWebFuncs
	{
		/// <summary>
		/// The dialog sending the patient's referral by the web.
		/// </summary>
		public static void LaunchSendReferralViaDxWebDlg(IntPtr hWnd, int patientId)
		{
			RallatoLauncherFuncs.RunPelneroDialog("DxWebReferral.exe", "/ID" + patientId);
		}
	}
}
