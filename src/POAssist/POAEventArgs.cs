using System;

namespace Rallato.POAssist
{
	/// <summary>
	/// Says why a patient, provider or filter raised its change event.
	/// </summary>
	public class POAEventArgs : EventArgs
	{
		private EInfoChangedReason m_reason;

		public POAEventArgs(EInfoChangedReason reason)
		{
			m_reason = reason;
		}

		public EInfoChangedReason Reason
		{
			get { return m_reason; }
		}
	}
}
