/*
 * Exercises how the chart program starts and closes. The cases are a hidden preload run as a
 * separate process, a launch refused for lack of permission, the two ways of closing the window, a
 * second start handing its patient to the running window, and reading the patient id from the
 * command line. The tests that talk to the single-instance enforcer write one port, picked once
 * per run, into their TestData copy of the settings.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Pelnero.SingleInstance;
using Rallato.Common;
using Rallato.POAssist;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Rallato.Splash;
using Xunit;

namespace Rallato.Chart.Tests
{
	public class StartPiecesTests
	{
		/// <summary>
		/// The single-instance port of these tests, free when they start.
		/// </summary>
		private static readonly uint InstancePort = FreePort();

		/// <summary>
		/// Port 0 makes the operating system pick an unused loopback port, which is read back and
		/// released; it is free at that moment but could be taken again before the tests bind it.
		/// </summary>
		private static uint FreePort()
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			uint port = (uint)((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			return port;
		}

		[Fact]
		public void HiddenPreloadLoadsPublishesTheWindowAndExits()
		{
			string published = Path.Combine(Path.GetTempPath(), "Pelnero.3dcharthandle");
			// Deleting first means the final assertion sees only what this run wrote.
			File.Delete(published);
			ProcessStartInfo info = new ProcessStartInfo("mono", "Chart.exe AutoLaunch");
			info.WorkingDirectory = RegFuncs.GetPelneroExePath();
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			using (Process chart = Process.Start(info))
			{
				// Output is read to the end before waiting, so the child cannot block on a full
				// stdout pipe while the test waits on it; the hidden start must print nothing and
				// exit within 30 seconds.
				string output = chart.StandardOutput.ReadToEnd();
				Assert.True(chart.WaitForExit(30000));
				Assert.Equal("", output);
			}
			// The written value must not be "0".
			Assert.NotEqual("0", File.ReadAllText(published));
		}

		[Fact]
		public void UserDeniedTheChartGetsAMessageAndNoWindow()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver())
			{
				RegFuncs.WriteAppSettingsString("General", "LoggedInUser", "EQUINT");
				RegFuncs.WriteAppSettings("General", "SingleInstancePort", InstancePort);
				// LaunchForm is expected to show exactly one message box, answered OK, and to
				// return null instead of a form.
				driver.OnMessageBox(DialogResult.OK);
				Assert.Null(SplashForm.LaunchForm(EPelneroModule.Chart, Password.EPermission.ChatChartModule, typeof(ChartForm), new string[0]));
				driver.AssertDone();
			}
		}

		[Fact]
		public void ExitClosesAtOnceAndTheCloseBoxAsksFirst()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver())
			{
				// Each window disposes itself as it closes.
				ChartForm asked = new ChartForm();
				ChartForm exited = new ChartForm();
				int closed = 0;
				// Counts a closing only if it is not cancelled when this handler runs.
				FormClosingEventHandler count = (sender, e) => closed += e.Cancel ? 0 : 1;
				asked.FormClosing += count;
				exited.FormClosing += count;
				asked.m_selectedPatient = new Patient();
				asked.m_selectedPatient.Select(3);
				asked.Show();
				exited.Show();

				// No on the close-box question cancels the close, so nothing is counted and
				// patient 3's last visit date stays as it was; Yes lets it close and sets that
				// date to today.
				driver.OnMessageBox(DialogResult.No);
				asked.Close();
				Assert.Equal(0, closed);
				Assert.NotEqual(DateTime.Today, PatientRecord.Load(3).LastVisitDate);
				driver.OnMessageBox(DialogResult.Yes);
				asked.Close();
				Assert.Equal(1, closed);
				Assert.Equal(DateTime.Today, PatientRecord.Load(3).LastVisitDate);
				// Exit closes with no message box, so no answer is queued for it and the count
				// reaches 2.
				OthersTests.Click(exited, "ExitMenuItem");
				Assert.Equal(2, closed);
				driver.AssertDone();
			}
		}

		[Fact]
		public void SecondStartHandsItsPatientToTheRunningChart()
		{
			// The windows of earlier tests are still subscribed; this test's window is to be the only one.
			typeof(InstanceEnforcer).GetField("m_nextInstanceStarted", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(InstanceEnforcer.Enforcer, null);
			using (new TestData())
			using (ChartForm running = new ChartForm())
			{
				RegFuncs.WriteAppSettings("General", "SingleInstancePort", InstancePort);
				InstanceEnforcer.Enforcer.HandOver(new string[0]);
				running.Show();

				// A fresh enforcer stands in for a second start, and its HandOver must return
				// true. The running window changes patient on its message loop, so events are
				// pumped for up to about 5 seconds (100 tries of 50 ms).
				Assert.True(new InstanceEnforcer().HandOver(new[] { "/ID", "1" }));
				for (int i = 0; i < 100 && running.m_selectedPatient.PatientId != 1; i++)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(50);
				}
				Assert.Equal(1, running.m_selectedPatient.PatientId);
			}
		}

		/// <summary>
		/// The id may be attached to /ID or follow it as the next argument, and case is ignored.
		/// When /ID appears twice the last one wins, while a non-numeric, missing or absent id
		/// gives 0.
		/// </summary>
		[Theory]
		[InlineData(12, new[] { "/ID12" })]
		[InlineData(12, new[] { "Chart.exe", "/id", "12" })]
		[InlineData(7, new[] { "/ID3", "/ID7" })]
		[InlineData(0, new[] { "/IDX" })]
		[InlineData(0, new[] { "/ID" })]
		[InlineData(0, new string[0])]
		public void PatientIdIsReadFromTheCommandLine(int expected, string[] args)
		{
			// GetUninitializedObject skips the constructor, so no window is built; the private
			// parser is reached by reflection and its boxed int result is compared with the
			// expected value.
			ChartForm form = (ChartForm)FormatterServices.GetUninitializedObject(typeof(ChartForm));
			object id = typeof(ChartForm).GetMethod("GetPatIdFromCommandLineArgs", BindingFlags.NonPublic | BindingFlags.Instance,
				null, new[] { typeof(string[]) }, null).Invoke(form, new object[] { args });
			Assert.Equal(expected, id);
		}
	}
}
