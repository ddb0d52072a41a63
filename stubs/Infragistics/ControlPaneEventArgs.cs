// Stand-in for the commercial WinForms control suite (no package registry serves it): the arguments
// of a dock manager's pane activation events.
using System;

namespace Infragistics.Win.UltraWinDock
{
	public delegate void ControlPaneEventHandler(object sender, ControlPaneEventArgs e);

	public class ControlPaneEventArgs : EventArgs
	{
		private DockableControlPane m_pane;

		public ControlPaneEventArgs(DockableControlPane pane)
		{
			m_pane = pane;
		}

		public DockableControlPane Pane
		{
			get { return m_pane; }
		}
	}
}
