// Stand-in for the commercial WinForms control suite (no package registry serves it): the dock
// manager, which docks panes holding controls along the edges of a form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Docks the panes of its dock areas along the edges of the host control, as tabs. At EndInit
	/// each dock area gets the docking area control holding its panes' windows (the ones the
	/// designer put the panes' controls in, else new ones). A control later docked to fill the
	/// host is brought to the front, so it takes the client area the panes leave.
	/// </summary>
	public class UltraDockManager : Component, ISupportInitialize
	{
		private List<DockAreaPane> m_dockAreas = new List<DockAreaPane>();
		private DockablePaneBase m_activePane;

		public UltraDockManager(IContainer container)
		{
			container.Add(this);
		}

		public event ControlPaneEventHandler PaneActivate;

		public event ControlPaneEventHandler PaneDeactivate;

		/// <summary>
		/// Raised when a pane is closed, while it is still the active pane if it was.
		/// </summary>
		public event PaneHiddenEventHandler PaneHidden;

		public List<DockAreaPane> DockAreas
		{
			get { return m_dockAreas; }
		}

		/// <summary>
		/// The control whose edges the panes dock to.
		/// </summary>
		public Control HostControl { get; set; }

		public DockableControlPanesCollection ControlPanes
		{
			get
			{
				List<DockableControlPane> panes = new List<DockableControlPane>();
				foreach (DockAreaPane area in m_dockAreas)
				{
					foreach (DockablePaneBase pane in area.Panes)
					{
						panes.Add((DockableControlPane)pane);
					}
				}
				return new DockableControlPanesCollection(panes);
			}
		}

		internal DockablePaneBase ActivePane
		{
			get { return m_activePane; }
		}

		/// <summary>
		/// The pane with this key, or null.
		/// </summary>
		public DockablePaneBase PaneFromKey(string key)
		{
			foreach (DockAreaPane area in m_dockAreas)
			{
				if (area.Key == key)
				{
					return area;
				}
				foreach (DockablePaneBase pane in area.Panes)
				{
					if (pane.Key == key)
					{
						return pane;
					}
				}
			}
			return null;
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			foreach (DockAreaPane area in m_dockAreas)
			{
				area.m_manager = this;
				WindowDockingArea areaControl = null;
				foreach (DockableControlPane pane in area.Panes)
				{
					pane.m_manager = this;
					pane.m_parent = area;
					DockableWindow window = pane.Control == null ? null : pane.Control.Parent as DockableWindow;
					if (window == null)
					{
						window = new DockableWindow();
						if (pane.Control != null)
						{
							window.Controls.Add(pane.Control);
						}
					}
					if (areaControl == null)
					{
						areaControl = window.Parent as WindowDockingArea;
					}
					pane.m_window = window;
					window.Bind(pane);
				}
				if (areaControl == null)
				{
					areaControl = new WindowDockingArea();
					HostControl.Controls.Add(areaControl);
				}
				foreach (DockableControlPane pane in area.Panes)
				{
					areaControl.Controls.Add(pane.m_window);
				}
				areaControl.Bind(area);
			}
			HostControl.ControlAdded += delegate(object sender, ControlEventArgs e)
			{
				e.Control.DockChanged += BringFillToFront;
				BringFillToFront(e.Control, EventArgs.Empty);
			};
		}

		/// <summary>
		/// A control filling the host comes first in the z-order, so it is laid out last and
		/// gets what the docked panes and toolbars leave.
		/// </summary>
		private static void BringFillToFront(object sender, EventArgs e)
		{
			Control control = (Control)sender;
			if (control.Dock == DockStyle.Fill)
			{
				control.BringToFront();
			}
		}

		internal void ShowTabs(DockAreaPane area)
		{
			if (area.m_area != null)
			{
				area.m_area.ShowTabs();
			}
		}

		internal void OnClosedChanged(DockablePaneBase pane)
		{
			if (pane.Closed)
			{
				if (PaneHidden != null)
				{
					PaneHidden(this, new PaneHiddenEventArgs(pane));
				}
				if (pane == m_activePane)
				{
					SetActivePane(null);
				}
			}
			ShowTabs(pane.DockAreaPane);
		}

		internal void ActivatePane(DockablePaneBase pane)
		{
			pane.Closed = false;
			pane.m_parent.SelectedTabIndex = pane.Index;
			SetActivePane(pane);
			DockableControlPane controlPane = pane as DockableControlPane;
			if (controlPane != null && controlPane.Control != null)
			{
				controlPane.Control.Focus();
			}
		}

		/// <summary>
		/// Makes the pane (or none) active, raising PaneDeactivate for the pane that was and
		/// PaneActivate for the new one.
		/// </summary>
		internal void SetActivePane(DockablePaneBase pane)
		{
			if (pane == m_activePane)
			{
				return;
			}
			DockableControlPane previous = m_activePane as DockableControlPane;
			m_activePane = pane;
			if (previous != null && PaneDeactivate != null)
			{
				PaneDeactivate(this, new ControlPaneEventArgs(previous));
			}
			if (pane is DockableControlPane && PaneActivate != null)
			{
				PaneActivate(this, new ControlPaneEventArgs((DockableControlPane)pane));
			}
		}
	}
}
