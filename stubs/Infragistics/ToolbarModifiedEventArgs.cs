// Stand-in for the commercial WinForms control suite (no package registry serves it): the arguments
// of a toolbars manager's ToolbarModified.
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	public delegate void ToolbarModifiedEventHandler(object sender, ToolbarModifiedEventArgs e);

	public class ToolbarModifiedEventArgs : EventArgs
	{
		private UltraToolbar m_toolbar;
		private ToolbarChangeType m_toolbarChangeType;

		public ToolbarModifiedEventArgs(UltraToolbar toolbar, ToolbarChangeType toolbarChangeType)
		{
			m_toolbar = toolbar;
			m_toolbarChangeType = toolbarChangeType;
		}

		public UltraToolbar Toolbar
		{
			get { return m_toolbar; }
		}

		public ToolbarChangeType ToolbarChangeType
		{
			get { return m_toolbarChangeType; }
		}
	}

	/// <summary>
	/// Docked and Floated: the toolbar moved to a dock area or to its own window. ItemAdded and
	/// ItemRemoved: the toolbar was added to or removed from the manager.
	/// </summary>
	public enum ToolbarChangeType
	{
		Docked,
		Floated,
		ItemAdded,
		ItemRemoved
	}
}
