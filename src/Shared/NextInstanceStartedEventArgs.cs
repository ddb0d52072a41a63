using System;
using System.Collections.ObjectModel;

namespace Pelnero.SingleInstance
{
	/// <summary>
	/// The command-line arguments of a later start.
	/// </summary>
	public class NextInstanceStartedEventArgs : EventArgs
	{
		public ReadOnlyCollection<string> args;
	}
}
