using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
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
				Assert.Equal("Harper, Jonah Lee (Joe)", patient.Name_LFMP);
				Assert.Equal("Harper, Jonah Lee", patient.Name_LFM);
				Assert.Equal("Harper, Jonah Lee (Joe)", patient.Name_LFMP_Chart_PRIVACY);
				RallatoSysCache.Practice.ChartNamePrivacy = true;
				Assert.Equal("Harper, J.", patient.Name_LFMP_Chart_PRIVACY);
				patient.Select(4);
				Assert.Equal("Ng, Oskar", patient.Name_LFMP);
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
				Assert.Equal((long)(Patient.EPatientIconFlags.Rx | Patient.EPatientIconFlags.Refer | Patient.EPatientIconFlags.TreatmentPlanner | Patient.EPatientIconFlags.Perio), patient.GetPatientIconsStatus);
				Assert.False(patient.HasMedicalAlerts);
				Assert.Equal(0, patient.PatientAlert);
				Assert.Null(patient.GetPatientPicture(32, 32));
				patient.Select(3);
				Assert.Equal((long)(Patient.EPatientIconFlags.Health | Patient.EPatientIconFlags.Refer | Patient.EPatientIconFlags.TreatmentPlanner), patient.GetPatientIconsStatus);
				Assert.True(patient.HasMedicalAlerts);
				Assert.Equal(1, patient.PatientAlert);
				patient.Select(6);
				Assert.Equal((long)Patient.EPatientIconFlags.DocCenter, patient.GetPatientIconsStatus);
				Assert.Equal(32, patient.GetPatientPicture(32, 32).Width);
				ProcedureContainer.SetupCreateContainer(patient, 10, EChartStatus.TreatmentPlanned, ERallatoToothNumber.Tooth3, ERallatoToothNumber.Tooth3).DbAdd(patient, "CLIND");
				Assert.NotEqual(0L, patient.GetPatientIconsStatus & 4L);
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
				patient.InfoChangedEvent += delegate(object sender, POAEventArgs e) { reasons.Add(e.Reason); };
				patient.Select(1);
				Assert.True(patient.IsValid);
				Assert.Equal(23, patient.Progress.Items.Count);
				patient.Refresh();
				patient.Klugde_RefreshPatientAlerts();
				patient.Clear(true);
				Assert.False(patient.IsValid);
				Assert.Equal(0, patient.Progress.Items.Count);
				patient.Select(99);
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
				Patient held = patient;
				bool selected = false;
				driver.On<SelectPatientForm>(form =>
				{
					ModalDriver.Find<TextBox>(form, "NameTextBox").Text = "KOWAL";
					Assert.Equal(1, ModalDriver.Find<ListView>(form, "PatientList").Items.Count);
					ModalDriver.Click(form, "OkButton");
				}).On<SelectPatientForm>(form =>
				{
					ModalDriver.Find<TextBox>(form, "NameTextBox").Text = "ng,";
					Assert.Equal(2, ModalDriver.Find<ListView>(form, "PatientList").Items.Count);
					ModalDriver.Click(form, "CancelButton");
				});
				SelectPatientForm.Launch(null, ref held, ref selected, "AMARLOW", EPelneroModule.Chart);
				Assert.True(selected);
				Assert.Same(patient, held);
				Assert.Equal(EPatientStatus.Inactive, patient.PatientStatus);
				selected = false;
				SelectPatientForm.Launch(null, ref held, ref selected, "AMARLOW", EPelneroModule.Chart);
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
					Assert.Equal(3, list.Items.Count);
					Assert.Equal("AMARLOW", ((Provider)list.SelectedItem).ProviderId);
					list.SelectedIndex = 1;
					ModalDriver.Click(form, "OkButton");
				}).On<SelectProviderForm>(form =>
				{
					ListBox list = ModalDriver.Find<ListBox>(form, "ProviderList");
					Assert.Equal(4, list.Items.Count);
					list.SetSelected(3, true);
					ModalDriver.Click(form, "OkButton");
				}).On<SelectProviderForm>(form => ModalDriver.Click(form, "CancelButton"));

				SelectProviderForm.Launch(ref chartProvider);
				Assert.Equal("BOKAFOR", chartProvider.ProviderId);
				Assert.Equal(new[] { EInfoChangedReason.PatientChartUseProvider }, reasons.ToArray());

				Provider[] chosen;
				UsersFilter filter = new UsersFilter();
				filter.IncludeInactived = true;
				Assert.Equal(SelectProviderForm.EProvSelectResult.SelectionMade, SelectProviderForm.Launch(new[] { RallatoSysCache.Users.FindById("CLIND") }, out chosen, filter));
				Assert.Equal(new[] { "CLIND", "DPEREIRA" }, chosen.Select(p => p.ProviderId).ToArray());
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
				RegFuncs.WriteAppSettingsString("General", "Exepath", data.Folder);
				LegacyFuncs.UpdateDdePatient(null, 3, "Silva, Rosa Maria");
				Assert.Equal("DDE /ID3 Silva, Rosa Maria", File.ReadAllLines(Path.Combine(data.Folder, "programs.log")).Last());
				LegacyFuncs.UpdateLastVisitDate(5);
				Assert.Equal(DateTime.Today, PatientRecord.Load(5).LastVisitDate);

				string alert = null;
				string[] record = null;
				driver.On<Form>(form => { alert = form.Text; form.DialogResult = DialogResult.OK; })
					.On<MoreInformationForm>(form =>
					{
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
}
