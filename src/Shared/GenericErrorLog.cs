using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Rallato.Shared.Nondb;

namespace Pelnero.Tracing
{
	/// <summary>
	/// While it lives, errors nothing else caught are written to Error.log in the exe folder under
	/// the program's name; one on the window thread is also shown, and the program goes on.
	/// </summary>
	public class GenericErrorLog : IDisposable
	{
		private readonly string m_appName;

		public GenericErrorLog(string appName)
		{
			m_appName = appName;
			Application.ThreadException += OnThreadException;
			AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
		}

		public void Dispose()
		{
			Application.ThreadException -= OnThreadException;
			AppDomain.CurrentDomain.UnhandledException -= OnUnhandledException;
		}

		private void OnThreadException(object sender, ThreadExceptionEventArgs e)
		{
			Write(e.Exception);
			MessageBox.Show(e.Exception.Message, m_appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			Write(e.ExceptionObject);
		}

		private void Write(object error)
		{
			File.AppendAllText(RegFuncs.GetPelneroExePath() + "Error.log",
				DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + m_appName + ": " + error + Environment.NewLine);
		}
	}
}
