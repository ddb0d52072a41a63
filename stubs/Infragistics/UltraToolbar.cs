// Stand-in for the commercial WinForms control suite (no package registry serves it): a toolbar:
// a WinForms tool strip (or the form's menu strip) in a dock area or its own small window.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A toolbar of tool instances, shown as a tool strip in the dock area of its docked position,
	/// or in a window of its own while floating. The main menu bar is the form's menu strip.
	/// </summary>
	public class UltraToolbar
	{
		private string m_key;
		private ToolsCollection m_tools;
		private ToolbarSettings m_settings = new ToolbarSettings();
		private bool m_visible = true;
		private DockedPosition m_dockedPosition = DockedPosition.Top;
		private Form m_floatingWindow;
		internal UltraToolbarsManager m_manager;
		internal ToolStrip m_strip;

		public UltraToolbar(string key)
		{
			m_key = key;
			m_tools = new ToolsCollection(this);
			Text = key;
			ShowInToolbarList = true;
		}

		public string Key
		{
			get { return m_key; }
		}

		public string Text { get; set; }

		public object Tag { get; set; }

		/// <summary>
		/// The toolbar is the form's menu bar, at the top of its dock area.
		/// </summary>
		public bool IsMainMenuBar { get; set; }

		/// <summary>
		/// Docked toolbars of one row share a line while it is wide enough.
		/// </summary>
		public int DockedRow { get; set; }

		public ToolsCollection Tools
		{
			get { return m_tools; }
		}

		public ToolbarSettings Settings
		{
			get { return m_settings; }
		}

		/// <summary>
		/// Whether the Customize dialog lists the toolbar.
		/// </summary>
		public bool ShowInToolbarList { get; set; }

		public bool Visible
		{
			get { return m_visible; }
			set
			{
				m_visible = value;
				Place();
			}
		}

		/// <summary>
		/// Moving the toolbar raises the manager's ToolbarModified (Docked or Floated).
		/// </summary>
		public DockedPosition DockedPosition
		{
			get { return m_dockedPosition; }
			set
			{
				if (m_dockedPosition == value)
				{
					return;
				}
				m_dockedPosition = value;
				Place();
				if (m_manager != null)
				{
					m_manager.OnToolbarModified(this, value == DockedPosition.Floating ? ToolbarChangeType.Floated : ToolbarChangeType.Docked);
				}
			}
		}

		/// <summary>
		/// The text, as the Customize dialog lists it.
		/// </summary>
		public override string ToString()
		{
			return Text;
		}

		internal void Build()
		{
			if (IsMainMenuBar)
			{
				m_strip = new MenuStrip();
				m_strip.Dock = DockStyle.Top;
				Form form = m_manager.DockWithinContainer as Form;
				if (form != null)
				{
					form.MainMenuStrip = (MenuStrip)m_strip;
				}
			}
			else
			{
				m_strip = new ToolStrip();
				m_strip.Dock = DockStyle.None;
				m_strip.AutoSize = true;
			}
			m_strip.GripStyle = ToolStripGripStyle.Hidden;
			Rebuild();
			Place();
		}

		internal void Rebuild()
		{
			m_manager.Fill(m_strip.Items, m_tools, IsMainMenuBar);
			if (m_strip.Parent != null)
			{
				m_strip.Parent.PerformLayout();
			}
		}

		internal void Destroy()
		{
			if (m_strip != null)
			{
				m_strip.Dispose();
			}
			if (m_floatingWindow != null)
			{
				m_floatingWindow.Dispose();
			}
		}

		/// <summary>
		/// Puts the strip where the docked position says and shows or hides it.
		/// </summary>
		private void Place()
		{
			if (m_strip == null)
			{
				return;
			}
			Control parent;
			if (m_dockedPosition == DockedPosition.Floating)
			{
				parent = FloatingWindow();
			}
			else
			{
				parent = m_manager.DockArea(m_dockedPosition);
				m_strip.LayoutStyle = parent.Dock == DockStyle.Left || parent.Dock == DockStyle.Right
					? ToolStripLayoutStyle.VerticalStackWithOverflow
					: ToolStripLayoutStyle.HorizontalStackWithOverflow;
			}
			m_strip.Parent = parent;
			m_strip.Visible = m_visible;
			parent.PerformLayout();
			if (m_floatingWindow != null)
			{
				Control form = m_manager.DockWithinContainer;
				m_floatingWindow.ClientSize = m_strip.PreferredSize;
				m_floatingWindow.Visible = parent == m_floatingWindow && m_visible && form.Visible;
			}
		}

		private Form FloatingWindow()
		{
			if (m_floatingWindow == null)
			{
				Form owner = m_manager.DockWithinContainer as Form;
				m_floatingWindow = new Form();
				m_floatingWindow.Text = Text;
				m_floatingWindow.FormBorderStyle = FormBorderStyle.FixedToolWindow;
				m_floatingWindow.ControlBox = false;
				m_floatingWindow.ShowInTaskbar = false;
				m_floatingWindow.StartPosition = FormStartPosition.Manual;
				m_floatingWindow.Owner = owner;
				m_floatingWindow.Location = owner.Location + new Size(100, 100);
				owner.VisibleChanged += delegate { Place(); };
			}
			return m_floatingWindow;
		}
	}
}
