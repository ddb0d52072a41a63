/*
 * Runs the chart window's menu commands without showing the window and checks what each one
 * causes. Each test makes a TestData scope and a ChartForm, puts a patient straight onto the form,
 * and calls the form's private toolbar handler with the tool found by key. Launches of other
 * programs are checked through lines in a log under the program folder, polled with
 * Application.DoEvents so the window thread keeps handling messages. Data files are edited on disk
 * mid-test to prove a command reloads them, and any dialogs are answered by a ModalDriver.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Rallato.Controls;
using Rallato.POAssist;
using Rallato.Shared.Forms;
using Rallato.Shared.Nondb;
using Xunit;

namespace Rallato.Chart.Tests
{
	public class OthersTests
	{
		/// <summary>
		/// Clicks the chart's tool as its menu or toolbar would.
		/// </summary>
		internal static void Click(ChartForm form, string key)
		{
			// Both members are private instance members of ChartForm, so reflection needs
			// NonPublic | Instance. The tool passed in comes from the toolbars manager's Tools
			// collection by key, so the handler gets the same object a real click would give it.
			const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
			UltraToolbarsManager tools = (UltraToolbarsManager)typeof(ChartForm).GetField("ToolbarsManager", Private).GetValue(form);
			typeof(ChartForm).GetMethod("HandleToolbarButtonClick", Private).Invoke(form, new object[] { tools.Tools[key] });
		}

		/// <summary>
		/// Gives the chart the patient, leaving the rest of the window as it is.
		/// </summary>
		private static void Select(ChartForm form, int patientId)
		{
			// A new Patient object is set on the form and selected directly; nothing tells the
			// form of the change. Only code that reads m_selectedPatient when it runs sees this
			// patient.
			form.m_selectedPatient = new Patient();
			form.m_selectedPatient.Select(patientId);
		}

		/// <summary>
		/// Waits, keeping the window thread going, until the file holds the text.
		/// </summary>
		private static void WaitFor(string file, string text)
		{
			// There are at most 200 rounds of 50 ms, about ten seconds. Existence is tested before
			// reading, so a log that is not yet there never throws while the test waits.
			for (int i = 0; i < 200 && !(File.Exists(file) && File.ReadAllText(file).Contains(text)); i++)
			{
				// This pumps the form's message queue, so work the window thread must do can
				// finish while the test waits on the same thread.
				Application.DoEvents();
				Thread.Sleep(50);
			}
			// A last read settles the result; a missing file becomes "", so the failure is a plain
			// Contains mismatch rather than a FileNotFoundException.
			Assert.Contains(text, File.Exists(file) ? File.ReadAllText(file) : "");
		}

		private static string ProgramsLog
		{
			// The folder and file name are joined by plain concatenation, so the folder string
			// must end with a separator.
			get { return RegFuncs.GetPelneroExePath() + "programs/programs.log"; }
		}

		/// <summary>
		/// Each row gives the tool key, the patient id and the log text. The continuing-care row
		/// selects patient 2 and expects id 4; patient 2's guarantor id is 4 in the same data.
		/// </summary>
		[Theory]
		[InlineData("SwitchToLedgerMenuItem", 3, "Ledger.exe /ID3")]
		[InlineData("SwitchToApptsMenuItem", 3, "Appt.exe /ID3")]
		[InlineData("SwitchToCCMenuItem", 2, "ContCare.exe /ID4")]
		[InlineData("SetRelatedRefMenuItem", 3, "RelatedRef.exe /ID3")]
		public void SwitchToStartsTheProgramWithThePatient(string key, int patientId, string logged)
		{
			using (new TestData())
			using (ChartForm form = new ChartForm())
			{
				Select(form, patientId);
				// Deleting the log first keeps WaitFor from passing on a line written earlier.
				// File.Delete does not throw when the file is absent.
				File.Delete(ProgramsLog);
				Click(form, key);
				WaitFor(ProgramsLog, logged);
			}
		}

		[Fact]
		public void MedicalAlertsDialogRefreshesThePatientsAlerts()
		{
			using (TestData data = new TestData())
			using (ChartForm form = new ChartForm())
			{
				Select(form, 1);
				string patients = Path.Combine(data.Folder, "data", "patients.xml");
				// The alert is added on disk after the patient was selected, so HasMedicalAlerts
				// below can be true only if the click reloads the patient.
				File.WriteAllText(patients, File.ReadAllText(patients).Replace("PreferredName=\"Joe\"", "PreferredName=\"Joe\" MedicalAlert=\"Latex\""));
				Click(form, "MedAlertsMenuItem");
				Assert.True(form.m_selectedPatient.HasMedicalAlerts);
				// The log is read at once, without WaitFor, so the launch line must already be
				// written when Click returns.
				Assert.Contains("MedAlerts.exe /ID1", File.ReadAllText(ProgramsLog));
			}
		}

		[Fact]
		public void PerioExitRefreshesItsIconFromThePatientsFlags()
		{
			const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
			using (TestData data = new TestData())
			using (ChartForm form = new ChartForm())
			{
				Select(form, 6);
				string patients = Path.Combine(data.Folder, "data", "patients.xml");
				// The patient's icon flags are changed on disk before the click; the test then
				// expects the Perio tool's small image to become entry 13 of m_ImagesSmall.
				File.WriteAllText(patients, File.ReadAllText(patients).Replace("IconFlags=\"32\"", "IconFlags=\"48\""));
				Click(form, "PerioMenuItem");
				SharedProps perio = ((UltraToolbarsManager)typeof(ChartForm).GetField("ToolbarsManager", Private).GetValue(form)).Tools["PerioMenuItem"].SharedProps;
				Image present = ((RallatoImageList)typeof(ChartForm).GetField("m_ImagesSmall", Private).GetValue(form))[13];
				// The image change is polled for, not checked right after the click, with the same
				// 200 by 50 ms limit as WaitFor.
				for (int i = 0; i < 200 && perio.AppearancesSmall.Appearance.Image != present; i++)
				{
					Application.DoEvents();
					Thread.Sleep(50);
				}
				// Assert.Same needs the very image object taken from the image list, not merely an
				// equal image.
				Assert.Same(present, perio.AppearancesSmall.Appearance.Image);
			}
		}

		[Fact]
		public void PatientEducationIsSentThePatient()
		{
			using (new TestData())
			using (ChartForm form = new ChartForm())
			{
				Select(form, 3);
				Click(form, "SwitchToGuruMenuItem");
				// This log is in the program folder itself, not in the programs subfolder. The
				// wait is for the line naming patient 3.
				WaitFor(RegFuncs.GetPelneroExePath() + "Guru.log", "Patient 3: Silva, Rosa Maria");
			}
		}

		[Fact]
		public void HelpShowsAboutAndSurvivesMissingHelpFiles()
		{
			using (new TestData())
			using (ChartForm form = new ChartForm())
			using (ModalDriver driver = new ModalDriver())
			{
				string about = null;
				// The handler keeps the text of the dialog's first control and closes the dialog
				// itself.
				driver.On<HelpAboutForm>(dialog => { about = dialog.Controls[0].Text; dialog.Close(); });
				// Only HelpAboutForm has a handler, so the three help items before it must return
				// with no dialog even though their help files are absent.
				foreach (string key in new[] { "HelpContentsMenuItem", "HelpDentalTermsMenuItem", "HelpUsingHelpMenuItem", "HelpAboutMenuItem" })
				{
					Click(form, key);
				}
				driver.AssertDone();
				// The about text holds a newline between the title line and the version line.
				Assert.StartsWith("Pelnero Patient Chart\nVersion ", about);
			}
		}
	}
}
