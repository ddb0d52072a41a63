using System;
using Rallato.Common;

namespace Rallato.Shared.Legacy
{
	public static class EmailFuncs
	{
		/// <summary>
		/// The send-message dialog, for the patient and provider (0 and "" for none).
		/// </summary>
		public static void SendPatientEMail(IntPtr hWnd, int patientId, string providerId, EPelneroModule module, EPatientAlertDisplayAreas area)
		{
			RallatoLauncherFuncs.RunPelneroDialog("SendMsg.exe", "/ID" + patientId + " /PROV=" + providerId);
		}
	}
}
