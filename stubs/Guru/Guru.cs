// Stands in for the patient-education product: it is installed wherever Guru.dll is, and records
// each start, patient and restore it is given in Guru.log beside it.
using System;
using System.IO;

namespace Guru
{
	public static class GuruInterface
	{
		/// <summary>
		/// 1: the product is installed wherever this library loads.
		/// </summary>
		public static int MVIsInstalled()
		{
			return 1;
		}

		public static E_MV_ERROR MVStart(IntPtr hWnd, string arg, int flags)
		{
			Record("Start " + arg);
			return E_MV_ERROR.MV_SUCCESS;
		}

		public static void MVSendPatient(MVPatientData pd)
		{
			Record(String.Format("Patient {0}: {1}, {2} {3} in {4}", pd.ID, pd.LastName, pd.FirstName, pd.MiddleName, pd.Directory));
		}

		public static void MVRestore()
		{
			Record("Restore");
		}

		private static void Record(string line)
		{
			string folder = Path.GetDirectoryName(new Uri(typeof(GuruInterface).Assembly.CodeBase).LocalPath);
			File.AppendAllText(Path.Combine(folder, "Guru.log"), line + Environment.NewLine);
		}

		public enum E_MV_ERROR
		{
			MV_SUCCESS
		}

		public class MVPatientData
		{
			public string LastName;
			public string FirstName;
			public string MiddleName;
			public string ID;
			public string Directory;
		}
	}
}
