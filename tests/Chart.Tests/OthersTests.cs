using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Rallato.Shared.Forms;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Xunit;

namespace Rallato.Chart.Tests
{
	public class OthersTests
	{
		/// <summary>
		/// Waits, keeping the window thread going, until the file holds the text.
		/// </summary>
		internal static void WaitFor(string file, string text)
		{
			for (int i = 0; i < 200 && !(File.Exists(file) && File.ReadAllText(file).Contains(text)); i++)
			{
				Application.DoEvents();
				Thread.Sleep(50);
			}
			Assert.Contains(text, File.Exists(file) ? File.ReadAllText(file) : "");
		}

		private static string ProgramsLog
		{
			get { return RegFuncs.GetPelneroExePath() + "programs/programs.log"; }
		}

		[Fact]
		public void ProgramsStartWithTheirArgumentsAndAMissingOneSaysSo()
		{
			using (new TestData())
			{
				File.Delete(ProgramsLog);
				Assert.True(RallatoLauncherFuncs.LaunchPelneroApp("Ledger.exe", "/ID3"));
				Assert.False(RallatoLauncherFuncs.LaunchPelneroApp("apptbook.exe", "/ID3"));
				WaitFor(ProgramsLog, "Ledger.exe /ID3");
			}
		}

		[Fact]
		public void MedicalAlertsDialogReportsThatItRan()
		{
			using (new TestData())
			{
				Assert.True(LegacyFuncs.DisplayMedAlerts(IntPtr.Zero, 1));
				Assert.Contains("MedAlerts.exe /ID1", File.ReadAllText(ProgramsLog));
			}
		}

		[Fact]
		public void AboutShowsTheProgramAndVersion()
		{
			using (ModalDriver driver = new ModalDriver())
			{
				string about = null;
				driver.On<HelpAboutForm>(dialog => { about = dialog.Controls[0].Text; dialog.Close(); });
				HelpAboutForm.Launch(null);
				driver.AssertDone();
				Assert.StartsWith("Pelnero Patient Chart\nVersion ", about);
			}
		}
	}
}
