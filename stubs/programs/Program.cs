// Stands in for the suite's other programs and the other modules' dialogs: copied under each name
// the chart starts, it appends its own name and arguments to programs.log beside it and exits 0.
using System;
using System.IO;
using System.Reflection;

namespace Pelnero.Programs
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string exe = new Uri(Assembly.GetEntryAssembly().CodeBase).LocalPath;
			File.AppendAllText(Path.Combine(Path.GetDirectoryName(exe), "programs.log"),
				Path.GetFileName(exe) + " " + String.Join(" ", args) + Environment.NewLine);
			return 0;
		}
	}
}
