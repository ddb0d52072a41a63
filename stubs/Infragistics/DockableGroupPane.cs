// Stand-in for the commercial WinForms control suite (no package registry serves it): a pane
// grouping other panes as tabs.
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Panes shown as tabs, one at a time.
	/// </summary>
	public class DockableGroupPane : DockablePaneBase
	{
		private List<DockablePaneBase> m_panes = new List<DockablePaneBase>();
		private int m_selectedTabIndex;

		public List<DockablePaneBase> Panes
		{
			get { return m_panes; }
		}

		/// <summary>
		/// The index of the pane whose tab is in front.
		/// </summary>
		public int SelectedTabIndex
		{
			get { return m_selectedTabIndex; }
			set
			{
				m_selectedTabIndex = value;
				if (m_manager != null)
				{
					m_manager.ShowTabs(DockAreaPane);
				}
			}
		}
	}
}
