// Stand-in for the commercial WinForms control suite (no package registry serves it): the docked
// area showing a dock area's panes as tabs.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Docked to an edge of the host, it shows the open panes of its dock area as tabs (with a
	/// button closing the front one) over the front pane's window, and a splitter beside it.
	/// Without open panes it is hidden.
	/// </summary>
	public class WindowDockingArea : Control
	{
		private DockAreaPane m_pane;
		private ToolStrip m_tabs = new ToolStrip();
		private Splitter m_splitter = new Splitter();

		public WindowDockingArea()
		{
			Visible = false;
		}

		internal void Bind(DockAreaPane pane)
		{
			m_pane = pane;
			pane.m_area = this;
			Dock = (DockStyle)pane.DockedLocation;
			Size = pane.Size;
			m_tabs.GripStyle = ToolStripGripStyle.Hidden;
			m_tabs.LayoutStyle = ToolStripLayoutStyle.Flow;
			m_tabs.Dock = DockStyle.Top;
			Controls.Add(m_tabs);
			m_splitter.Dock = Dock;
			Parent.Controls.Add(m_splitter);
			Parent.Controls.SetChildIndex(m_splitter, Parent.Controls.GetChildIndex(this));
			ShowTabs();
		}

		internal void ShowTabs()
		{
			DockableControlPane front = null;
			foreach (DockableControlPane pane in m_pane.Panes)
			{
				if (!pane.Closed && (front == null || pane.Index == m_pane.SelectedTabIndex))
				{
					front = pane;
				}
			}
			m_tabs.Items.Clear();
			foreach (DockableControlPane pane in m_pane.Panes)
			{
				pane.m_window.Visible = pane == front;
				if (!pane.Closed)
				{
					DockableControlPane tabPane = pane;
					ToolStripButton tab = new ToolStripButton(pane.Text);
					tab.Checked = pane == front;
					tab.Click += delegate { tabPane.Activate(); };
					m_tabs.Items.Add(tab);
				}
			}
			ToolStripButton close = new ToolStripButton("\u00D7");
			close.ToolTipText = "Close";
			close.Click += delegate { front.Close(); };
			m_tabs.Items.Add(close);
			Visible = front != null;
			m_splitter.Visible = front != null;
		}
	}
}
