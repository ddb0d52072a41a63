using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Pelnero.Tracing
{
	/// <summary>
	/// Writes the program's timings to a log: each StopTimer line gives the time since the latest
	/// StartTimer not yet stopped. Nothing is written until InitializeTracing names the log.
	/// </summary>
	public static class RallatoTracer
	{
		private static readonly Stack<Stopwatch> m_timers = new Stack<Stopwatch>();
		private static StreamWriter m_log;

		public static void InitializeTracing(string logPath)
		{
			m_log = new StreamWriter(logPath, true);
			m_log.AutoFlush = true;
		}

		public static void StartTimer(string name)
		{
			m_timers.Push(Stopwatch.StartNew());
		}

		public static void StopTimer(string message)
		{
			if (m_timers.Count > 0)
			{
				WritePerformanceLine(message + ": " + m_timers.Pop().ElapsedMilliseconds + " ms");
			}
		}

		public static void WritePerformanceLine(string message)
		{
			if (m_log != null)
			{
				m_log.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message);
			}
		}

		public static void Close()
		{
			if (m_log != null)
			{
				m_log.Close();
				m_log = null;
			}
		}
	}
}
