using System;
using System.IO;
using Rallato.Common;

namespace Rallato.Shared.Legacy
{
	/// <summary>
	/// The other modules' patient dialogs, each a program of the suite started with the patient's
	/// id. Those that return a bool report whether the dialog ran through, after which the chart
	/// reloads what it may have changed.
	/// </summary>
	public static partial class LegacyFuncs
	{
		/// <summary>
		/// Starts the clinical record (clstart.exe in the working folder) at the patient, leaving it
		/// open beside the chart.
		/// </summary>
		public static void LaunchClinicalRecord(IntPtr hWnd, int patientId)
		{
			RallatoLauncherFuncs.Start(Path.GetFullPath("clstart.exe"), "/ID" + patientId + " /H=" + hWnd);
		}

		public static void ReferralRecapReport(IntPtr hWnd, int patientId)
		{
			RallatoLauncherFuncs.RunPelneroDialog("RefRecap.exe", "/ID" + patientId);
		}

		public static void ReferralSlipReport(IntPtr hWnd, int patientId)
		{
			RallatoLauncherFuncs.RunPelneroDialog("RefSlip.exe", "/ID" + patientId);
		}

		public static bool DisplayMedAlerts(IntPtr hWnd, int patientId)
		{
			return RallatoLauncherFuncs.RunPelneroDialog("MedAlerts.exe", "/ID" + patientId);
		}

		public static void PrintQuickLabel(IntPtr hWnd, int patientId, EPelneroModule module)
		{
			RallatoLauncherFuncs.RunPelneroDialog("QuickLabel.exe", "/ID" + patientId + " /M=" + module);
		}

		/// <summary>
		/// Continuing care for the guarantor's family.
		/// </summary>
		public static void CreateRecallDisplay(IntPtr hWnd, int guarantorId)
		{
			RallatoLauncherFuncs.RunPelneroDialog("ContCare.exe", "/ID" + guarantorId);
		}

		public static bool SetupPatientAlert(IntPtr hWnd, int patientId)
		{
			return RallatoLauncherFuncs.RunPelneroDialog("PatAlert.exe", "/ID" + patientId);
		}
	}
}
