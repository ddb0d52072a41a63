/*
 * Gives each test a private copy of the program's data folder and settings file, and removes it
 * afterwards. Tests run one at a time because RegFuncs.SettingsFile is static and points every
 * settings call at a single file.
 */
using System;
using System.IO;
using Rallato.Shared.Nondb;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Rallato.Chart.Tests
{
	/// <summary>
	/// Gives a test its own copy of the settings file and the practice database, so that what
	/// it writes leaves the shipped data alone.
	/// </summary>
	public class TestData : IDisposable
	{
		public string Folder { get; private set; }

		public TestData()
		{
			// A new GUID folder under the temp path keeps each instance's copy apart.
			Folder = Path.Combine(Path.GetTempPath(), "ChartTests", Guid.NewGuid().ToString("N"));
			string source = RegFuncs.GetPelneroExePath();
			CopyFolder(Path.Combine(source, "data"), Path.Combine(Folder, "data"));
			File.Copy(Path.Combine(source, "Pelnero.ini"), Path.Combine(Folder, "Pelnero.ini"));
			// The settings file is redirected before DatabasePath is written, so that write lands
			// in the copy.
			RegFuncs.SettingsFile = Path.Combine(Folder, "Pelnero.ini");
			RegFuncs.WriteAppSettingsString("General", "DatabasePath", Path.Combine(Folder, "data"));
		}

		public void Dispose()
		{
			RegFuncs.SettingsFile = null;
			try
			{
				// Deletion can fail while files are still held open; the IOException is swallowed
				// and the folder is left behind.
				Directory.Delete(Folder, true);
			}
			catch (IOException)
			{
			}
		}

		private static void CopyFolder(string from, string to)
		{
			Directory.CreateDirectory(to);
			// A missing source still yields an empty target folder.
			if (!Directory.Exists(from))
			{
				return;
			}
			foreach (string file in Directory.GetFiles(from))
			{
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
			}
			foreach (string folder in Directory.GetDirectories(from))
			{
				CopyFolder(folder, Path.Combine(to, Path.GetFileName(folder)));
			}
		}
	}
}
