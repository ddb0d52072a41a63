// Stand-in for the commercial WinForms control suite (no package registry serves it): a pane of
// a dock manager.
namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A pane of a dock manager, found by its key. A closed pane is hidden.
	/// </summary>
	public abstract class DockablePaneBase
	{
		private bool m_closed;
		internal UltraDockManager m_manager;
		internal DockableGroupPane m_parent;

		public string Key { get; set; }

		/// <summary>
		/// The caption, shown on the pane's tab.
		/// </summary>
		public string Text { get; set; }

		/// <summary>
		/// Closing hides the pane and raises the manager's PaneHidden; opening shows its tab again.
		/// </summary>
		public bool Closed
		{
			get { return m_closed; }
			set
			{
				if (m_closed == value)
				{
					return;
				}
				m_closed = value;
				if (m_manager != null)
				{
					m_manager.OnClosedChanged(this);
				}
			}
		}

		public void Close()
		{
			Closed = true;
		}

		/// <summary>
		/// Shows the pane, brings its tab to the front and makes it the active pane.
		/// </summary>
		public void Activate()
		{
			if (m_manager != null)
			{
				m_manager.ActivatePane(this);
			}
		}

		public bool IsActive
		{
			get { return m_manager != null && m_manager.ActivePane == this; }
		}

		/// <summary>
		/// The pane's position among its parent's panes, which is its tab index; -1 without a parent.
		/// </summary>
		public int Index
		{
			get { return m_parent == null ? -1 : m_parent.Panes.IndexOf(this); }
		}

		/// <summary>
		/// The docked area holding the pane.
		/// </summary>
		public DockAreaPane DockAreaPane
		{
			get
			{
				DockablePaneBase pane = this;
				while (pane != null && !(pane is DockAreaPane))
				{
					pane = pane.m_parent;
				}
				return (DockAreaPane)pane;
			}
		}
	}
}
