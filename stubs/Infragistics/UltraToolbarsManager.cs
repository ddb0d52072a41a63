// Stand-in for the commercial WinForms control suite (no package registry serves it): the toolbars
// manager, which holds a form's tools and toolbars and shows them with WinForms tool strips.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Holds the root tools and the toolbars of a form. At EndInit each toolbar becomes a tool
	/// strip in the dock area of its position (the main menu bar becomes the form's menu strip);
	/// from then on tool and toolbar changes show at once. Clicking a tool raises ToolClick.
	/// </summary>
	public class UltraToolbarsManager : Component, ISupportInitialize
	{
		private ToolsCollection m_tools;
		private UltraToolbarsCollection m_toolbars;
		private bool m_built;
		private TextBoxTool m_editingTool;
		internal List<UltraToolbarsDockArea> m_dockAreas = new List<UltraToolbarsDockArea>();

		public UltraToolbarsManager(IContainer container)
		{
			container.Add(this);
			m_tools = new ToolsCollection(this);
			m_toolbars = new UltraToolbarsCollection(this);
		}

		public event ToolClickEventHandler ToolClick;

		public event ToolbarModifiedEventHandler ToolbarModified;

		/// <summary>
		/// Raised when a popup menu opens.
		/// </summary>
		public event BeforeToolDropdownEventHandler BeforeToolDropdown;

		/// <summary>
		/// The root tools.
		/// </summary>
		public ToolsCollection Tools
		{
			get { return m_tools; }
		}

		public UltraToolbarsCollection Toolbars
		{
			get { return m_toolbars; }
		}

		/// <summary>
		/// The form the toolbars belong to.
		/// </summary>
		public ContainerControl DockWithinContainer { get; set; }

		internal bool IsBuilt
		{
			get { return m_built; }
		}

		/// <summary>
		/// Opens a dialog that shows or hides the toolbars it lists.
		/// </summary>
		public void Customize()
		{
			using (Form dialog = new Form())
			{
				Label label = new Label();
				label.Text = "&Toolbars:";
				label.Location = new Point(8, 8);
				label.AutoSize = true;
				CheckedListBox list = new CheckedListBox();
				list.Bounds = new Rectangle(8, 28, 224, 150);
				list.CheckOnClick = true;
				foreach (UltraToolbar toolbar in m_toolbars)
				{
					if (!toolbar.IsMainMenuBar && toolbar.ShowInToolbarList && toolbar.Settings.AllowCustomize != DefaultableBoolean.False)
					{
						list.Items.Add(toolbar, toolbar.Visible);
					}
				}
				list.ItemCheck += delegate(object sender, ItemCheckEventArgs e)
				{
					((UltraToolbar)list.Items[e.Index]).Visible = e.NewValue == CheckState.Checked;
				};
				Button close = new Button();
				close.Text = "Close";
				close.DialogResult = DialogResult.OK;
				close.Location = new Point(157, 188);
				dialog.Text = "Customize";
				dialog.ClientSize = new Size(240, 220);
				dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
				dialog.MinimizeBox = false;
				dialog.MaximizeBox = false;
				dialog.ShowInTaskbar = false;
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.AcceptButton = close;
				dialog.CancelButton = close;
				dialog.Controls.AddRange(new Control[] { label, list, close });
				dialog.ShowDialog(DockWithinContainer);
			}
		}

		public void BeginInit()
		{
		}

		/// <summary>
		/// Builds the toolbars' strips.
		/// </summary>
		public void EndInit()
		{
			m_built = true;
			foreach (UltraToolbar toolbar in m_toolbars)
			{
				toolbar.Build();
			}
		}

		internal UltraToolbarsDockArea DockArea(DockedPosition position)
		{
			return m_dockAreas.Find(delegate(UltraToolbarsDockArea area) { return area.DockedPosition == position; });
		}

		/// <summary>
		/// A click on a tool's item: editing in an edit tool ends first.
		/// </summary>
		internal void ClickTool(ToolBase tool)
		{
			ExitEditMode();
			tool.Click();
		}

		internal void RaiseToolClick(ToolBase tool)
		{
			if (ToolClick != null)
			{
				ToolClick(this, new ToolClickEventArgs(tool, null));
			}
		}

		internal void RaiseBeforeToolDropdown()
		{
			if (BeforeToolDropdown != null)
			{
				BeforeToolDropdown(this, new BeforeToolDropdownEventArgs());
			}
		}

		internal void OnToolbarModified(UltraToolbar toolbar, ToolbarChangeType type)
		{
			if (ToolbarModified != null)
			{
				ToolbarModified(this, new ToolbarModifiedEventArgs(toolbar, type));
			}
		}

		internal void BeginEdit(TextBoxTool tool)
		{
			m_editingTool = tool;
		}

		internal void ExitEditMode()
		{
			TextBoxTool tool = m_editingTool;
			m_editingTool = null;
			if (tool != null)
			{
				tool.RaiseExitEditMode();
			}
		}

		/// <summary>
		/// Replaces the items with ones for the tools, a separator before each first in a group.
		/// </summary>
		internal void Fill(ToolStripItemCollection items, ToolsCollection tools, bool inMenu)
		{
			items.Clear();
			foreach (ToolBase tool in tools)
			{
				if (tool.InstanceProps.IsFirstInGroup && items.Count > 0)
				{
					items.Add(new ToolStripSeparator());
				}
				ToolStripItem item = tool.CreateItem(inMenu);
				item.Tag = tool;
				tool.Apply(item);
				items.Add(item);
			}
		}

		/// <summary>
		/// Shows the root tool's state on the items of all its instances but the one given.
		/// </summary>
		internal void RefreshTool(ToolBase root, ToolStripItem except)
		{
			foreach (ToolStripItem item in Items())
			{
				ToolBase tool = item.Tag as ToolBase;
				if (tool != null && tool.Root == root && item != except)
				{
					tool.Apply(item);
				}
			}
		}

		/// <summary>
		/// Shows a change of the tools in a toolbar or popup menu.
		/// </summary>
		internal void RebuildContainer(object owner)
		{
			UltraToolbar toolbar = owner as UltraToolbar;
			if (toolbar != null)
			{
				if (toolbar.m_strip != null)
				{
					toolbar.Rebuild();
				}
				return;
			}
			PopupMenuTool popup = (PopupMenuTool)owner;
			foreach (ToolStripItem item in Items())
			{
				ToolBase tool = item.Tag as ToolBase;
				if (tool != null && tool.Root == popup.Root)
				{
					Fill(((ToolStripDropDownItem)item).DropDownItems, popup.Tools, true);
				}
			}
		}

		/// <summary>
		/// Takes the instances of a removed root tool out of the toolbars and popup menus.
		/// </summary>
		internal void RemoveInstances(ToolBase tool)
		{
			foreach (UltraToolbar toolbar in m_toolbars)
			{
				toolbar.Tools.Remove(tool);
			}
			foreach (ToolBase root in m_tools)
			{
				PopupMenuTool popup = root as PopupMenuTool;
				if (popup != null)
				{
					popup.Tools.Remove(tool);
				}
			}
		}

		/// <summary>
		/// Every item of the toolbars, with the items of their menus.
		/// </summary>
		private List<ToolStripItem> Items()
		{
			List<ToolStripItem> items = new List<ToolStripItem>();
			foreach (UltraToolbar toolbar in m_toolbars)
			{
				if (toolbar.m_strip != null)
				{
					Collect(toolbar.m_strip.Items, items);
				}
			}
			return items;
		}

		private static void Collect(ToolStripItemCollection from, List<ToolStripItem> into)
		{
			foreach (ToolStripItem item in from)
			{
				into.Add(item);
				ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
				if (dropDownItem != null)
				{
					Collect(dropDownItem.DropDownItems, into);
				}
			}
		}
	}
}
