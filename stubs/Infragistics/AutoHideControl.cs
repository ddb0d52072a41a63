// Stand-in for the commercial WinForms control suite (no package registry serves it): the control
// an unpinned pane slides out in. Panes here are never unpinned, so it stays empty and hidden.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	public class AutoHideControl : Control
	{
		public AutoHideControl()
		{
			Visible = false;
		}
	}
}
