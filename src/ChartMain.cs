using Pelnero.Tracing;
using Rallato.Chart;
using Rallato.Common;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Rallato.Shared.Nondb.Security;
using Rallato.Splash;
using System;
using System.Windows.Forms;


namespace Rallato.Chart
{
	public class ChartMain
	{
        private const string ChartLogFile = @"Chart.log";
        
        /**
		 * The main entry point for the program.  Initializes and launches everything for the Chart using the Splash class.
		 */
		[STAThread]
		static void Main(string[] args)
		{
			GenericErrorLog log = new GenericErrorLog("Patient Chart");

			// The chart is often launched with a dummy session running that
			// we dispose of once the chart closes.  See if this is
			// one of those times...
			if (args.Length == 1 && args[0] == "AutoLaunch")
			{
				OpenDummySession session = null;

				try
				{
					session = new OpenDummySession();

					ChartForm cf = new ChartForm(true);
					Application.Run( cf );
				}
				catch(Exception e)
				{
					// The quiet preload only writes to the console and never shows a message box.
					System.Console.WriteLine( "Error starting performance enhancer: " 
						+ e.Message );
				}

				// Runs only after Run returns or startup throws, so the dummy session outlives the
				// chart. The null check covers a constructor that threw before assignment.
				if (null != session) session.Dispose();
			}
			else
			{
                string ChartLogPath = RegFuncs.GetPelneroExePath() + ChartLogFile;
                RallatoTracer.InitializeTracing(ChartLogPath);
                RallatoTracer.StartTimer("Starting Chart");
                try
                {
                    // Launch Chart
                    ChartForm cf = (ChartForm)SplashForm.LaunchForm(EPelneroModule.Chart, Password.EPermission.ChatChartModule, typeof(ChartForm), args);
                    // A null form means there is nothing to run, so the message loop is skipped.
                    if (cf != null)
                        Application.Run(cf);
                }
                catch (Exception e)
                {
                    System.Console.WriteLine("Error launching chart center : " + e.Message);
                    MessageBox.Show("Unable to launch Pelnero Chart.\nIf the problem persists please contact Pelnero Support.", "Pelnero Dental Systems, Inc.",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                // Both catch blocks swallow every exception, so timing and tracing always close.
                RallatoTracer.StopTimer("Ending Chart");
                RallatoTracer.Close();
			}
			log.Dispose();
		}

    }
}
