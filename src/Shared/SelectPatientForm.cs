using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Common;
using Rallato.POAssist;

namespace Rallato.Shared.Forms
{
	/// <summary>
	/// Lists the practice's patients, narrowed to the names holding what is typed, and selects
	/// the chosen one into the caller's Patient object.
	/// </summary>
	public class SelectPatientForm : Form
	{
		private TextBox m_nameTextBox = new TextBox();
		private ListView m_patientList = new ListView();
		private Button m_okButton = new Button();
		private Button m_cancelButton = new Button();
		private List<PatientRecord> m_patients = PatientRecord.LoadAll();

		private SelectPatientForm()
		{
			Text = "Select Patient";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			ClientSize = new Size(440, 320);

			Label nameLabel = new Label();
			nameLabel.Text = "&Name:";
			nameLabel.Location = new Point(8, 11);
			nameLabel.AutoSize = true;
			m_nameTextBox.Name = "NameTextBox";
			m_nameTextBox.Location = new Point(60, 8);
			m_nameTextBox.Width = 372;
			m_nameTextBox.TextChanged += delegate { FillList(); };

			m_patientList.Name = "PatientList";
			m_patientList.Location = new Point(8, 36);
			m_patientList.Size = new Size(424, 240);
			m_patientList.View = View.Details;
			m_patientList.FullRowSelect = true;
			m_patientList.HideSelection = false;
			m_patientList.MultiSelect = false;
			m_patientList.Columns.Add("Name", 220);
			m_patientList.Columns.Add("Id", 50);
			m_patientList.Columns.Add("Status", 70);
			m_patientList.Columns.Add("Provider", 80);
			m_patientList.DoubleClick += delegate { m_okButton.PerformClick(); };

			m_okButton.Name = "OkButton";
			m_okButton.Text = "OK";
			m_okButton.DialogResult = DialogResult.OK;
			m_okButton.Location = new Point(276, 286);
			m_cancelButton.Name = "CancelButton";
			m_cancelButton.Text = "Cancel";
			m_cancelButton.DialogResult = DialogResult.Cancel;
			m_cancelButton.Location = new Point(357, 286);
			AcceptButton = m_okButton;
			CancelButton = m_cancelButton;

			Controls.AddRange(new Control[] { nameLabel, m_nameTextBox, m_patientList, m_okButton, m_cancelButton });
			FillList();
		}

		/// <summary>
		/// Shows the dialog; when a patient is chosen it is selected into patient (the same
		/// object) and wasSelected is set. Cancel changes nothing.
		/// </summary>
		public static void Launch(IWin32Window owner, ref Patient patient, ref bool wasSelected, string userId, EPelneroModule module)
		{
			using (SelectPatientForm form = new SelectPatientForm())
			{
				if (form.ShowDialog(owner) == DialogResult.OK && form.SelectedPatientId != 0)
				{
					patient.Select(form.SelectedPatientId);
					wasSelected = true;
				}
			}
		}

		/// <summary>
		/// The id of the patient chosen in the list; 0 for none.
		/// </summary>
		internal int SelectedPatientId
		{
			get { return m_patientList.SelectedItems.Count == 1 ? (int)m_patientList.SelectedItems[0].Tag : 0; }
		}

		/// <summary>
		/// Lists the patients whose name holds the typed text (case ignored) and chooses the
		/// first.
		/// </summary>
		private void FillList()
		{
			string text = m_nameTextBox.Text.Trim();
			m_patientList.BeginUpdate();
			m_patientList.Items.Clear();
			foreach (PatientRecord patient in m_patients)
			{
				if (patient.Name_LFMP.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
				{
					ListViewItem item = new ListViewItem(new string[] { patient.Name_LFMP, patient.PatientId.ToString(), patient.Status.ToString(), patient.PrimaryProviderId });
					item.Tag = patient.PatientId;
					m_patientList.Items.Add(item);
				}
			}
			if (m_patientList.Items.Count > 0)
			{
				m_patientList.Items[0].Selected = true;
			}
			m_patientList.EndUpdate();
		}
	}
}
