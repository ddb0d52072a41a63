using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Rallato.Controls;
using Rallato.Persist;
using Rallato.POAssist;
using Rallato.Shared.Nondb;

namespace Rallato.Shared.Legacy
{
	public static partial class LegacyFuncs
	{
		/// <summary>
		/// Tells the suite's other programs which patient is current (0 for none): a line
		/// "DDE /ID&lt;id&gt; &lt;name&gt;" in programs.log in the [General] Exepath folder.
		/// </summary>
		public static void UpdateDdePatient(Form form, int patientId, string name)
		{
			string folder = Path.Combine(RegFuncs.GetPelneroExePath(), RegFuncs.GetAppSettingsString("General", "Exepath", "programs/"));
			Directory.CreateDirectory(folder);
			File.AppendAllText(Path.Combine(folder, "programs.log"), "DDE /ID" + patientId + " " + name + Environment.NewLine);
		}

		/// <summary>
		/// Shows the patient's alert text, when the patient has one.
		/// </summary>
		public static void PopupPatientAlert(IntPtr hWnd, int patientId, EPatientAlertDisplayAreas area)
		{
			PatientRecord patient = PatientRecord.Load(patientId);
			if (patient != null && !String.IsNullOrEmpty(patient.AlertText))
			{
				RallatoMessageBox.Show(patient.AlertText, "Patient Alert - " + patient.Name_LFMP, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Writes today's date into the patient's record as its last visit.
		/// </summary>
		public static void UpdateLastVisitDate(int patientId)
		{
			List<PatientRecord> patients = PatientRecord.LoadAll();
			PatientRecord patient = patients.Find(delegate(PatientRecord r) { return r.PatientId == patientId; });
			if (patient != null)
			{
				patient.LastVisitDate = DateTime.Today;
				XmlTable.Save(PatientRecord.Table, patients);
			}
		}
	}
}
