/*
 * Checks the Patient object and the dialogs that choose patients and providers, then the chart
 * window's patient tools. PatientsTests works on Patient, Provider, the selection dialogs and the
 * legacy functions directly; ModalDriver answers each modal form in the order its handlers are
 * queued, and AssertDone checks that all were used. ChartPatientsTests shows a real ChartForm and
 * clicks its ToolStripItems, found by walking every tool strip for an item whose Tag is a toolbars
 * ToolBase with the wanted key. Results are read from the window title, tool captions, tool
 * enabled states and the private chart provider field. Every test works on the fixed data a
 * TestData scope provides, sometimes edited on disk to prove a reload.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Rallato.Common;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.PORep;
using Rallato.Shared.Forms;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Xunit;

namespace Rallato.Chart.Tests
{
	public class PatientsTests
	{
		[Fact]
		public void NamesFollowTheFormats()
		{
			using (new TestData())
			{
				Patient patient = new Patient();
				patient.Select(1);
				// The LFMP form adds the preferred name in parentheses after the full name; the
				// LFM form leaves it out.
				Assert.Equal("Harper, Jonah Lee (Joe)", patient.Name_LFMP);
				Assert.Equal("Harper, Jonah Lee", patient.Name_LFM);
				patient.Select(4);
				// Patient 4 has no middle or preferred name, so the LFMP form is only "last,
				// first", without empty parentheses.
				Assert.Equal("Ng, Oskar", patient.Name_LFMP);
				// Patient 4 is its own guarantor, and below patient 2 also has guarantor 4, so
				// guarantor ids can point to another patient.
				Assert.Equal(4, patient.GuarantorId);
				patient.Select(2);
				Assert.Equal(4, patient.GuarantorId);
				Assert.Equal("BOKAFOR", patient.PrimaryProvider.ProviderId);
			}
		}

		[Fact]
		public void IconsAlertsAndPictureFollowThePatientsData()
		{
			using (new TestData())
			{
				Patient patient = new Patient();
				patient.Select(1);
				// The icon status is a long, compared here with the flags ORed and cast; the flags
				// set differ by patient (1, 3 and 6 below).
				Assert.Equal((long)(Patient.EPatientIconFlags.Rx | Patient.EPatientIconFlags.Refer | Patient.EPatientIconFlags.TreatmentPlanner | Patient.EPatientIconFlags.Perio), patient.GetPatientIconsStatus);
				Assert.False(patient.HasMedicalAlerts);
				Assert.Equal(0, patient.PatientAlert);
				// Patient 1 has no picture, so null comes back; patient 6 below has one and gives
				// an image 32 wide.
				Assert.Null(patient.GetPatientPicture(32, 32));
				patient.Select(3);
				Assert.Equal((long)(Patient.EPatientIconFlags.Health | Patient.EPatientIconFlags.Refer | Patient.EPatientIconFlags.TreatmentPlanner), patient.GetPatientIconsStatus);
				Assert.True(patient.HasMedicalAlerts);
				Assert.Equal(1, patient.PatientAlert);
				patient.Select(6);
				Assert.Equal((long)Patient.EPatientIconFlags.DocCenter, patient.GetPatientIconsStatus);
				Assert.Equal(32, patient.GetPatientPicture(32, 32).Width);
				// A treatment-planned procedure is added for patient 6, whose status so far had
				// only the DocCenter flag. Bit 4 must then be set, so the status reflects data
				// added after Select.
				ProcedureContainer.SetupCreateContainer(patient, 10, EChartStatus.TreatmentPlanned, ERallatoToothNumber.Tooth3, ERallatoToothNumber.Tooth3).DbAdd(patient, "CLIND");
				Assert.NotEqual(0L, patient.GetPatientIconsStatus & 4L);
				// With false passed, Clear still resets the icon status to zero.
				patient.Clear(false);
				Assert.Equal(0L, patient.GetPatientIconsStatus);
			}
		}

		[Fact]
		public void SelectClearAndRefreshRaiseTheirReasons()
		{
			using (new TestData())
			{
				Patient patient = new Patient();
				List<EInfoChangedReason> reasons = new List<EInfoChangedReason>();
				// The handler records each event's reason, so the final array gives both the
				// number and the order of events.
				patient.InfoChangedEvent += delegate(object sender, POAEventArgs e) { reasons.Add(e.Reason); };
				patient.Select(1);
				Assert.True(patient.IsValid);
				// Patient 1 has 23 progress items; Clear(true) below empties the list.
				Assert.Equal(23, patient.Progress.Items.Count);
				patient.Refresh();
				patient.Klugde_RefreshPatientAlerts();
				patient.Clear(true);
				Assert.False(patient.IsValid);
				Assert.Equal(0, patient.Progress.Items.Count);
				// Id 99 is not in the data, so this Select ends with a patient that holds nothing.
				patient.Select(99);
				// The five reasons match the five calls in order: Select gives InitialAssignment,
				// Refresh and the alert refresh give Modified, and both Clear(true) and the failed
				// Select(99) give Cleared.
				Assert.Equal(new[] { EInfoChangedReason.InitialAssignment, EInfoChangedReason.Modified, EInfoChangedReason.Modified, EInfoChangedReason.Cleared, EInfoChangedReason.Cleared }, reasons.ToArray());
			}
		}

		[Fact]
		public void SelectPatientNarrowsByNameAndCancelKeepsThePatient()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver())
			{
				Patient patient = new Patient();
				patient.Select(1);
				// Launch takes the patient by ref, and this alias lets the test check whether the
				// dialog replaces the object.
				Patient held = patient;
				bool selected = false;
				driver.On<SelectPatientForm>(form =>
				{
					// The list is counted right after Text is set, so the dialog narrows its list
					// as the text changes.
					ModalDriver.Find<TextBox>(form, "NameTextBox").Text = "KOWAL";
					Assert.Equal(1, ModalDriver.Find<ListView>(form, "PatientList").Items.Count);
					ModalDriver.Click(form, "OkButton");
				}).On<SelectPatientForm>(form =>
				{
					// "ng," narrows to two patients, so the text is matched against the names as
					// listed, including the comma after the last name.
					ModalDriver.Find<TextBox>(form, "NameTextBox").Text = "ng,";
					Assert.Equal(2, ModalDriver.Find<ListView>(form, "PatientList").Items.Count);
					ModalDriver.Click(form, "CancelButton");
				});
				SelectPatientForm.Launch(null, ref held, ref selected, "AMARLOW", EPelneroModule.Chart);
				Assert.True(selected);
				// The same object comes back, so the dialog loads the chosen patient into the
				// Patient it was given.
				Assert.Same(patient, held);
				Assert.Equal(EPatientStatus.Inactive, patient.PatientStatus);
				selected = false;
				SelectPatientForm.Launch(null, ref held, ref selected, "AMARLOW", EPelneroModule.Chart);
				// Cancel leaves selected false and keeps the patient picked first (id 5, the
				// inactive one).
				Assert.False(selected);
				Assert.Equal(5, patient.PatientId);
				driver.AssertDone();
			}
		}

		[Fact]
		public void ProviderDialogsChooseOneOrSeveral()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver())
			{
				Provider chartProvider = new Provider();
				chartProvider.Select(RallatoSysCache.Users.FindById("AMARLOW"));
				List<EInfoChangedReason> reasons = new List<EInfoChangedReason>();
				chartProvider.InfoChangedEvent += delegate(object sender, POAEventArgs e) { reasons.Add(e.Reason); };
				driver.On<SelectProviderForm>(form =>
				{
					ListBox list = ModalDriver.Find<ListBox>(form, "ProviderList");
					// The dialog lists three providers with the current chart provider
					// preselected; the second, unfiltered launch shows four.
					Assert.Equal(3, list.Items.Count);
					Assert.Equal("AMARLOW", ((Provider)list.SelectedItem).ProviderId);
					list.SelectedIndex = 1;
					ModalDriver.Click(form, "OkButton");
				}).On<SelectProviderForm>(form =>
				{
					ListBox list = ModalDriver.Find<ListBox>(form, "ProviderList");
					Assert.Equal(4, list.Items.Count);
					// SetSelected adds to the existing selection, so the preselected provider and
					// the one at index 3 are both chosen.
					list.SetSelected(3, true);
					ModalDriver.Click(form, "OkButton");
				}).On<SelectProviderForm>(form => ModalDriver.Click(form, "CancelButton"));

				SelectProviderForm.Launch(ref chartProvider);
				Assert.Equal("BOKAFOR", chartProvider.ProviderId);
				// The first dialog changed the provider once, so the single event has the
				// chart-provider reason.
				Assert.Equal(new[] { EInfoChangedReason.PatientChartUseProvider }, reasons.ToArray());

				Provider[] chosen;
				UsersFilter filter = new UsersFilter();
				filter.IncludeInactived = true;
				// With the filter set to include inactive users, the list has four entries; the
				// result is chosen in list order.
				Assert.Equal(SelectProviderForm.EProvSelectResult.SelectionMade, SelectProviderForm.Launch(new[] { RallatoSysCache.Users.FindById("CLIND") }, out chosen, filter));
				Assert.Equal(new[] { "CLIND", "DPEREIRA" }, chosen.Select(p => p.ProviderId).ToArray());
				// Cancel returns CancelledClosed and sets the out array to null, even though the
				// earlier choice was passed in.
				Assert.Equal(SelectProviderForm.EProvSelectResult.CancelledClosed, SelectProviderForm.Launch(chosen, out chosen, filter));
				Assert.Null(chosen);
				driver.AssertDone();
			}
		}

		[Fact]
		public void LegacyPatientFunctionsWriteAndShowThePatientsData()
		{
			using (TestData data = new TestData())
			using (ModalDriver driver = new ModalDriver())
			{
				// The exe path now points at the data folder, so the legacy call writes
				// programs.log there.
				RegFuncs.WriteAppSettingsString("General", "Exepath", data.Folder);
				LegacyFuncs.UpdateDdePatient(null, 3, "Silva, Rosa Maria");
				// Only the last log line is checked, since the log may hold earlier lines.
				Assert.Equal("DDE /ID3 Silva, Rosa Maria", File.ReadAllLines(Path.Combine(data.Folder, "programs.log")).Last());
				LegacyFuncs.UpdateLastVisitDate(5);
				Assert.Equal(DateTime.Today, PatientRecord.Load(5).LastVisitDate);

				string alert = null;
				string[] record = null;
				// The generic Form handler comes first and answers the single alert window.
				// Patient 1 has no medical alerts, so only the call for patient 3 shows one; the
				// More Information dialog is next.
				driver.On<Form>(form => { alert = form.Text; form.DialogResult = DialogResult.OK; })
					.On<MoreInformationForm>(form =>
					{
						// Each row's second column is collected; for patient 2 these include the
						// names of the other patients linked to it.
						record = ModalDriver.Find<ListView>(form, "InfoList").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
						ModalDriver.Click(form, "CloseButton");
					});
				LegacyFuncs.PopupPatientAlert(IntPtr.Zero, 1, EPatientAlertDisplayAreas.PatientChartForm);
				LegacyFuncs.PopupPatientAlert(IntPtr.Zero, 3, EPatientAlertDisplayAreas.PatientChartForm);
				Assert.StartsWith("Patient Alert", alert);
				MoreInformationForm.Launch(null, 2, false);
				Assert.Contains("Ng, Mia", record);
				Assert.Contains("Ng, Oskar", record);
				Assert.Contains("Okafor, Ben", record);
				driver.AssertDone();
			}
		}
	}

	public class ChartPatientsTests
	{
		/// <summary>
		/// Walks depth first: each item comes before its drop-down children, to any depth.
		/// </summary>
		private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items)
			{
				yield return item;
				ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
				if (dropDown != null)
				{
					foreach (ToolStripItem inner in Items(dropDown.DropDownItems))
					{
						yield return inner;
					}
				}
			}
		}

		private static IEnumerable<ToolStrip> Strips(Control control)
		{
			// Each level adds its direct ToolStrips, then recurses into every child control, so
			// strips nested in panels or in other strips are found too.
			return control.Controls.OfType<ToolStrip>().Concat(control.Controls.Cast<Control>().SelectMany(Strips));
		}

		/// <summary>
		/// The form's item for the tool (the first, where a tool shows in several places).
		/// </summary>
		private static ToolStripItem Tool(Form form, string key)
		{
			// First throws InvalidOperationException when no item carries the key; where a tool
			// shows in several places, the first item in walk order is returned.
			return Strips(form).SelectMany(strip => Items(strip.Items)).First(item => item.Tag is ToolBase && ((ToolBase)item.Tag).Key == key);
		}

		private static ChartForm Open()
		{
			// The form is shown and not disposed by a using block; each test closes it itself with
			// Close(true).
			ChartForm form = new ChartForm();
			form.Show();
			return form;
		}

		private static string ChartProvider(ChartForm form)
		{
			// The chart provider is read from the private m_chartUseProvider field, since the
			// tests see no public member for it.
			return ((Provider)typeof(ChartForm).GetField("m_chartUseProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).ProviderId;
		}

		[Fact]
		public void SelectPatientShowsThePatientAndWarnsOfItsStatus()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver())
			{
				ChartForm form = Open();
				// Four answers are queued in order: the first pick, a message box about that
				// patient's status, a second pick, and a cancel for the third click.
				driver.On<SelectPatientForm>(f => { ModalDriver.Find<TextBox>(f, "NameTextBox").Text = "oskar"; ModalDriver.Click(f, "OkButton"); })
					.OnMessageBox(DialogResult.OK)
					.On<SelectPatientForm>(f => { ModalDriver.Find<TextBox>(f, "NameTextBox").Text = "harper"; ModalDriver.Click(f, "OkButton"); })
					.On<SelectPatientForm>(f => ModalDriver.Click(f, "CancelButton"));
				Tool(form, "SelectPatMenuItem").PerformClick();
				// The first patient picked is a non-patient, which is why the message box is
				// queued after it.
				Assert.Equal(EPatientStatus.NonPatient, form.m_selectedPatient.PatientStatus);
				Tool(form, "SelectPatMenuItem").PerformClick();
				// The third click is cancelled, so the assertions below prove a cancel keeps the
				// second patient and its provider.
				Tool(form, "SelectPatMenuItem").PerformClick();
				driver.AssertDone();

				Assert.Equal("Pelnero Patient Chart - Harper, Jonah Lee (Joe)", form.Text);
				Assert.Equal("Harper, Jonah Lee (Joe)", ((ToolBase)Tool(form, "PatientNameToolbarItem").Tag).SharedProps.Caption);
				Assert.Equal("AMARLOW", ChartProvider(form));
				// The provider combo and the Clear tool are enabled only while a patient is shown;
				// they are checked against the cleared state in the next test.
				Assert.True(Tool(form, "ProviderComboToolbarItem").Enabled);
				Assert.True(Tool(form, "ClearPatMenuItem").Enabled);
				form.Close(true);
			}
		}

		[Fact]
		public void RefreshReloadsAndClearLeavesNoPatient()
		{
			using (TestData data = new TestData())
			{
				ChartForm form = Open();
				form.SetStartupPatient(6);
				string patients = Path.Combine(data.Folder, "data", "patients.xml");
				// The surname is changed on disk after the patient was loaded; the title after
				// Refresh shows the new name, so Refresh rereads the data.
				File.WriteAllText(patients, File.ReadAllText(patients).Replace("\"Duarte\"", "\"Duarte-Lima\""));
				Tool(form, "RefreshMenuItem").PerformClick();
				Assert.Equal("Pelnero Patient Chart - Duarte-Lima, Theo", form.Text);
				Tool(form, "ClearPatMenuItem").PerformClick();
				Assert.Equal("Pelnero Patient Chart", form.Text);
				Assert.False(form.m_selectedPatient.IsValid);
				// After Clear the title drops its " - name" part, the name caption is empty and
				// the provider combo is disabled.
				Assert.Equal("", ((ToolBase)Tool(form, "PatientNameToolbarItem").Tag).SharedProps.Caption);
				Assert.False(Tool(form, "ProviderComboToolbarItem").Enabled);
				// By the time the patient is cleared, patient 6's last visit date on disk is
				// today.
				Assert.Equal(DateTime.Today, PatientRecord.Load(6).LastVisitDate);
				form.Close(true);
			}
		}

		[Fact]
		public void ChartProviderChangesFromTheComboAndTheMenu()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver())
			{
				ChartForm form = Open();
				form.SetStartupPatient(2);
				// The chart provider starts as patient 2's primary provider.
				Assert.Equal("BOKAFOR", ChartProvider(form));
				ToolStripComboBox combo = (ToolStripComboBox)Tool(form, "ProviderComboToolbarItem");
				Assert.Equal(new[] { "AMARLOW", "BOKAFOR", "CLIND" }, combo.Items.Cast<object>().Select(i => i.ToString()).ToArray());
				// Setting SelectedIndex alone changes the chart provider; no other event is
				// needed.
				combo.SelectedIndex = 2;
				Assert.Equal("CLIND", ChartProvider(form));
				driver.On<SelectProviderForm>(f => { ModalDriver.Find<ListBox>(f, "ProviderList").SelectedIndex = 0; ModalDriver.Click(f, "OkButton"); });
				Tool(form, "ChangeProvMenuItem").PerformClick();
				driver.AssertDone();
				// Choosing a provider from the menu's dialog also updates the combo's text, so the
				// two stay in step.
				Assert.Equal("AMARLOW", ChartProvider(form));
				Assert.Equal("AMARLOW", combo.Text);
				form.Close(true);
			}
		}

		[Fact]
		public void IconsFollowThePatientAndMoreInformationShowsIt()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver())
			{
				ChartForm form = Open();
				form.SetStartupPatient(1);
				// The tool images for patient 1 are kept as references; after patient 3 is shown,
				// each tool must hold a different image object.
				Image noAlert = ((ToolBase)Tool(form, "MedAlertsMenuItem").Tag).SharedProps.AppearancesLarge.Appearance.Image;
				Image rx = ((ToolBase)Tool(form, "SwitchToRxMenuItem").Tag).SharedProps.AppearancesLarge.Appearance.Image;
				string[] record = null;
				// The message box is answered first, so it comes up while SetStartupPatient(3)
				// runs, before More Information is clicked.
				driver.OnMessageBox(DialogResult.OK).On<MoreInformationForm>(f =>
				{
					record = ModalDriver.Find<ListView>(f, "InfoList").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
					ModalDriver.Click(f, "CloseButton");
				});
				form.SetStartupPatient(3);
				Assert.NotSame(noAlert, ((ToolBase)Tool(form, "MedAlertsMenuItem").Tag).SharedProps.AppearancesLarge.Appearance.Image);
				Assert.NotSame(rx, ((ToolBase)Tool(form, "SwitchToRxMenuItem").Tag).SharedProps.AppearancesLarge.Appearance.Image);
				Tool(form, "SwitchToMoreInformation").PerformClick();
				driver.AssertDone();
				Assert.Contains("Allergic to penicillin", record);
				form.SetStartupPatient(6);
				// Patient 6 has a picture, and the picture tool's large image is made 32 wide.
				Assert.Equal(32, ((ToolBase)Tool(form, "SwitchToPatPictMenuItem").Tag).SharedProps.AppearancesLarge.Appearance.Image.Width);
				form.Close(true);
			}
		}
	}
}
