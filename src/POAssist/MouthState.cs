using System;

namespace Rallato.POAssist.Progress.Mouth
{
	/// <summary>
	/// What the chart paints: the state of each tooth position 1–32. A ProgressFilter keeps one
	/// MouthState and fills it again whenever its items, dentition or settings change, then
	/// raises Changed.
	/// </summary>
	public class MouthState
	{
		private ToothState[] m_teeth;

		internal MouthState()
		{
			m_teeth = new ToothState[32];
			for (short position = 1; position <= 32; position++)
			{
				m_teeth[position - 1] = new ToothState(position, EDentitionState.Permanent, new ToothWork[0], false);
			}
		}

		/// <summary>
		/// Raised after the state was filled again.
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// The state of the position 1–32.
		/// </summary>
		public ToothState this[short position]
		{
			get { return m_teeth[position - 1]; }
		}

		/// <summary>
		/// The 32 positions' states, position 1 first.
		/// </summary>
		public ToothState[] Teeth
		{
			get { return (ToothState[])m_teeth.Clone(); }
		}

		internal void Set(ToothState[] teeth)
		{
			m_teeth = teeth;
			if (Changed != null)
			{
				Changed(this, EventArgs.Empty);
			}
		}
	}
}
