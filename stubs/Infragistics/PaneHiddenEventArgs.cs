// Stand-in for the commercial WinForms control suite (no package registry serves it): the arguments
// of a dock manager's PaneHidden.
using System;

namespace Infragistics.Win.UltraWinDock
{
	public delegate void PaneHiddenEventHandler(object sender, PaneHiddenEventArgs e);

	public class PaneHiddenEventArgs : EventArgs
	{
		private DockablePaneBase m_pane;

		public PaneHiddenEventArgs(DockablePaneBase pane)
		{
			m_pane = pane;
		}

		public DockablePaneBase Pane
		{
			get { return m_pane; }
		}
	}
}
