using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Pelnero.SingleInstance;
using Rallato.Shared.Nondb;
using Xunit;

namespace Rallato.Chart.Tests
{
	public class StartPiecesTests
	{
		/// <summary>
		/// Runs Chart.exe from the output folder with the arguments and returns what it printed.
		/// </summary>
		internal static string RunChart(string args)
		{
			ProcessStartInfo info = new ProcessStartInfo("mono", "Chart.exe " + args);
			info.WorkingDirectory = RegFuncs.GetPelneroExePath();
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			using (Process chart = Process.Start(info))
			{
				string output = chart.StandardOutput.ReadToEnd();
				Assert.True(chart.WaitForExit(30000));
				Assert.Equal(0, chart.ExitCode);
				return output;
			}
		}

		[Fact]
		public void SecondStartHandsItsArgumentsToTheRunningChart()
		{
			using (new TestData())
			using (Form window = new Form())
			{
				ReadOnlyCollection<string> received = null;
				NextInstanceStartedEventHandler handler = e => received = e.args;
				InstanceEnforcer.Enforcer.NextInstanceStarted += handler;
				Assert.False(InstanceEnforcer.Enforcer.HandOver(new string[0]));

				RunChart("/ID 12");
				for (int i = 0; i < 100 && received == null; i++)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(50);
				}
				InstanceEnforcer.Enforcer.NextInstanceStarted -= handler;
				Assert.Equal(new[] { "/ID", "12" }, received);
				Assert.Contains("Ending Chart", File.ReadAllText(RegFuncs.GetPelneroExePath() + "Chart.log"));
			}
		}

		[Theory]
		[InlineData(12, new[] { "/ID12" })]
		[InlineData(12, new[] { "Chart.exe", "/id", "12" })]
		[InlineData(7, new[] { "/ID3", "/ID7" })]
		[InlineData(0, new[] { "/IDX" })]
		[InlineData(0, new[] { "/ID" })]
		[InlineData(0, new string[0])]
		public void PatientIdIsReadFromTheCommandLine(int expected, string[] args)
		{
			ChartForm form = (ChartForm)FormatterServices.GetUninitializedObject(typeof(ChartForm));
			object id = typeof(ChartForm).GetMethod("GetPatIdFromCommandLineArgs", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
				null, new[] { typeof(string[]) }, null).Invoke(form, new object[] { args });
			Assert.Equal(expected, id);
		}
	}
}
