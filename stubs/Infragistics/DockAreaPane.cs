// Stand-in for the commercial WinForms control suite (no package registry serves it): the group of
// panes docked along one edge of the host.
using System.Drawing;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Panes docked as tabs along one edge of the host control, Size deep.
	/// </summary>
	public class DockAreaPane : DockableGroupPane
	{
		private DockedLocation m_dockedLocation;
		internal WindowDockingArea m_area;

		public DockAreaPane(DockedLocation dockedLocation)
		{
			m_dockedLocation = dockedLocation;
		}

		public DockedLocation DockedLocation
		{
			get { return m_dockedLocation; }
		}

		public Size Size { get; set; }
	}

	/// <summary>
	/// The docked values equal the WinForms DockStyle of the same edge; Floating equals None.
	/// </summary>
	public enum DockedLocation
	{
		Floating,
		DockedTop,
		DockedBottom,
		DockedLeft,
		DockedRight
	}
}
