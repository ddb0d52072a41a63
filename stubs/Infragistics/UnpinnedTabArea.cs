// Stand-in for the commercial WinForms control suite (no package registry serves it): the strip along
// an edge where tabs of unpinned panes show. Panes here are never unpinned, so it stays empty and hidden.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	public class UnpinnedTabArea : Control
	{
		public UnpinnedTabArea()
		{
			Visible = false;
		}
	}
}
