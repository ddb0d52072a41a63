using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Guru
{
	public static class GuruInterface
	{
		public static int MVIsInstalled() { throw new NotImplementedException(); }
		public static E_MV_ERROR MVStart(IntPtr hWnd, string arg, int flags) { throw new NotImplementedException(); }
		public static void MVSendPatient(MVPatientData pd) { throw new NotImplementedException(); }
		public static void MVRestore() { throw new NotImplementedException(); }

		public enum E_MV_ERROR
		{
			MV_SUCCESS
		}

		public class MVPatientData
		{
			public MVPatientData() { }
			public string LastName;
			public string FirstName;
			public string MiddleName;
			public string ID;
			public string Directory;
		}
	}
}
