using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using Rallato.Shared.Nondb;

namespace Rallato.Shared.Legacy
{
	/// <summary>
	/// Starts the suite's other programs and modules' dialogs from the [General] Exepath folder;
	/// a relative folder is taken from Chart.exe's folder.
	/// </summary>
	public static class RallatoLauncherFuncs
	{
		private const string PatientEducationExe = "Pated.exe";

		public static bool IsPatientEducationInstalled()
		{
			return File.Exists(ProgramsFolder + PatientEducationExe);
		}

		/// <summary>
		/// Starts the program with the arguments; false when it could not be started.
		/// </summary>
		public static bool LaunchPelneroApp(string exeName, string args)
		{
			return Start(ProgramsFolder + exeName, args) != null;
		}

		public static void LaunchPelneroLink()
		{
			LaunchPelneroApp("PelneroLink.exe", "");
		}

		public static void LaunchPatientEducation(string exeName, string args)
		{
			LaunchPelneroApp(exeName, args);
		}

		/// <summary>
		/// Opens a module's dialog, the program of that name, and waits for it to close; true when
		/// it ran through (exit code 0).
		/// </summary>
		public static bool RunPelneroDialog(string exeName, string args)
		{
			Process process = Start(ProgramsFolder + exeName, args);
			if (process == null)
			{
				return false;
			}
			process.WaitForExit();
			return process.ExitCode == 0;
		}

		/// <summary>
		/// Starts the program at path in its own folder; null when it could not be started.
		/// </summary>
		internal static Process Start(string path, string args)
		{
			ProcessStartInfo info = new ProcessStartInfo(path, args);
			info.WorkingDirectory = Path.GetDirectoryName(path);
			info.UseShellExecute = false;
			try
			{
				return Process.Start(info);
			}
			catch (Win32Exception)
			{
				return null;
			}
		}

		private static string ProgramsFolder
		{
			get { return Path.Combine(RegFuncs.GetPelneroExePath(), RegFuncs.GetAppSettingsString("General", "Exepath", "programs/")); }
		}
	}
}
