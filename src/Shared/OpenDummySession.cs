using System;

namespace Rallato.Shared.Nondb.Security
{
	/// <summary>
	/// The session the hidden preload runs under. The database is a folder of files with no
	/// connection to hold open, so the session holds nothing.
	/// </summary>
	public class OpenDummySession : IDisposable
	{
		public void Dispose()
		{
		}
	}
}
