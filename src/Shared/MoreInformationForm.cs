/*
 * Builds a read-only, two-column list of one patient's fields in code and shows it either as a
 * modeless window or as a dialog. The constructor loads the patient, its primary provider and its
 * guarantor, then adds one row per field through Add.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Rallato.POAssist;

namespace Rallato.Shared.Forms
{
	/// <summary>
	/// Shows a patient's record.
	/// </summary>
	public class MoreInformationForm : Form
	{
		private ListView m_infoList = new ListView();

		private MoreInformationForm(int patientId)
		{
			Text = "More Information";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			ClientSize = new Size(420, 300);

			m_infoList.Name = "InfoList";
			m_infoList.Location = new Point(8, 8);
			m_infoList.Size = new Size(404, 252);
			m_infoList.View = View.Details;
			m_infoList.FullRowSelect = true;
			m_infoList.Columns.Add("", 120);
			m_infoList.Columns.Add("", 280);
			m_infoList.HeaderStyle = ColumnHeaderStyle.None;

			Button closeButton = new Button();
			closeButton.Name = "CloseButton";
			closeButton.Text = "Close";
			closeButton.DialogResult = DialogResult.Cancel;
			closeButton.Location = new Point(337, 268);
			CancelButton = closeButton;
			Controls.AddRange(new Control[] { m_infoList, closeButton });

			// A patient that fails to load becomes an empty record, so the rows below never read
			// from null.
			PatientRecord patient = PatientRecord.Load(patientId) ?? new PatientRecord();
			Provider provider = RallatoSysCache.Users.FindById(patient.PrimaryProviderId);
			// A guarantor id of 0 makes the patient their own guarantor; a guarantor that fails to
			// load leaves that row blank.
			PatientRecord guarantor = patient.GuarantorId != 0 ? PatientRecord.Load(patient.GuarantorId) : patient;
			Add("Patient", patient.Name_LFMP);
			Add("Id", patient.PatientId.ToString());
			Add("Status", patient.Status.ToString());
			// An unknown provider shows the raw provider id instead of a name.
			Add("Primary provider", provider != null ? provider.Name : patient.PrimaryProviderId);
			Add("Guarantor", guarantor != null ? guarantor.Name_LFM : "");
			Add("Medical alert", patient.MedicalAlert);
			Add("Patient alert", patient.AlertText);
			Add("Referred by", patient.ReferredBy);
			// DateTime.MinValue marks no recorded visit and shows as blank.
			Add("Last visit", patient.LastVisitDate == DateTime.MinValue ? "" : patient.LastVisitDate.ToShortDateString());
		}

		/// <summary>
		/// Shows the patient's record, modeless when set, else as a dialog.
		/// </summary>
		public static void Launch(IWin32Window owner, int patientId, bool modeless)
		{
			MoreInformationForm form = new MoreInformationForm(patientId);
			if (modeless)
			{
				form.Show(owner);
				return;
			}
			using (form)
			{
				form.ShowDialog(owner);
			}
		}

		private void Add(string field, string value)
		{
			// Null values become empty text, so every row has both cells.
			m_infoList.Items.Add(new ListViewItem(new string[] { field, value ?? "" }));
		}
	}
}
