// Stand-in for the commercial WinForms control suite (no package registry serves it): a pane
// holding one control.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	public class DockableControlPane : DockablePaneBase
	{
		internal DockableWindow m_window;

		public Control Control { get; set; }
	}
}
