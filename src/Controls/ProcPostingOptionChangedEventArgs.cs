/*
 * Carries the posting option just chosen to ProcPostOptionEventHandler handlers; it is set once in
 * the constructor and only read afterwards.
 */
using System;

namespace Rallato.Controls
{
	/// <summary>
	/// The posting option just chosen.
	/// </summary>
	public class ProcPostingOptionChangedEventArgs : EventArgs
	{
		private ProcPostingOption m_procOption;

		public ProcPostingOptionChangedEventArgs(ProcPostingOption procOption)
		{
			m_procOption = procOption;
		}

		public ProcPostingOption ProcOption
		{
			get { return m_procOption; }
		}
	}
}
