using System;
using System.IO;

namespace Rallato.Shared.Nondb.MemoryMap
{
	/// <summary>
	/// Publishes values under a name where the suite's other programs read them: the file
	/// Pelnero.&lt;name&gt; in the temp folder holds the value as a number.
	/// </summary>
	public class MMFactory
	{
		public static MMFactory Instance { get; } = new MMFactory();

		public void AddObject(string name, IntPtr value)
		{
			File.WriteAllText(Path.Combine(Path.GetTempPath(), "Pelnero." + name), value.ToString());
		}
	}
}
