// Stand-in for the commercial WinForms control suite (no package registry serves it): the area along
// one edge of a form where toolbars dock.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Docked to one edge of the form, it lays its toolbars out in lines along that edge, in the
	/// manager's order (the menu bar first, on a line of its own), and takes the depth they need. A toolbar longer than
	/// the edge shows the rest of its tools in its overflow menu.
	/// </summary>
	public class UltraToolbarsDockArea : Control
	{
		private UltraToolbarsManager m_toolbarsManager;
		private DockedPosition m_dockedPosition;

		public UltraToolbarsManager ToolbarsManager
		{
			get { return m_toolbarsManager; }
			set
			{
				m_toolbarsManager = value;
				value.m_dockAreas.Add(this);
			}
		}

		public DockedPosition DockedPosition
		{
			get { return m_dockedPosition; }
			set
			{
				m_dockedPosition = value;
				Dock = (DockStyle)value;
			}
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if (m_toolbarsManager == null)
			{
				return;
			}
			bool vertical = Dock == DockStyle.Left || Dock == DockStyle.Right;
			int start = 0;
			int along = 0;
			int across = 0;
			int line = 0;
			int row = 0;
			foreach (UltraToolbar toolbar in m_toolbarsManager.Toolbars)
			{
				Control control = toolbar.m_strip;
				if (control == null || control.Parent != this || !toolbar.Visible)
				{
					continue;
				}
				if (toolbar.IsMainMenuBar)
				{
					start = control.Height;
					continue;
				}
				Size size = control.GetPreferredSize(Size.Empty);
				int limit = vertical ? Height : Width;
				int length = Math.Min(vertical ? size.Height : size.Width, limit);
				int depth = vertical ? size.Width : size.Height;
				if (along > 0 && (along + length > limit || toolbar.DockedRow != row))
				{
					along = 0;
					across += line;
					line = 0;
				}
				row = toolbar.DockedRow;
				control.Bounds = vertical
					? new Rectangle(start + across, along, depth, length)
					: new Rectangle(along, start + across, length, depth);
				control.PerformLayout();
				along += length;
				line = Math.Max(line, depth);
			}
			if (vertical)
			{
				Width = start + across + line;
			}
			else
			{
				Height = start + across + line;
			}
		}
	}
}
