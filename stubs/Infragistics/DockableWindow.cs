// Stand-in for the commercial WinForms control suite (no package registry serves it): the window
// showing one pane's control.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Shows a pane's control. Focus entering it makes the pane active; focus leaving it makes
	/// no pane active.
	/// </summary>
	public class DockableWindow : Control
	{
		private DockableControlPane m_pane;

		internal void Bind(DockableControlPane pane)
		{
			m_pane = pane;
			Dock = DockStyle.Fill;
			if (pane.Control != null)
			{
				pane.Control.Dock = DockStyle.Fill;
			}
		}

		protected override void OnEnter(System.EventArgs e)
		{
			base.OnEnter(e);
			m_pane.m_manager.SetActivePane(m_pane);
		}

		protected override void OnLeave(System.EventArgs e)
		{
			base.OnLeave(e);
			if (m_pane.IsActive)
			{
				m_pane.m_manager.SetActivePane(null);
			}
		}
	}
}
