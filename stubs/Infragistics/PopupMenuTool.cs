// Stand-in for the commercial WinForms control suite (no package registry serves it): a popup menu
// tool, a menu of tools in a menu, on the menu bar or on a toolbar.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A menu of tools. Its instances share the one Tools collection; opening it raises the
	/// manager's BeforeToolDropdown.
	/// </summary>
	public class PopupMenuTool : ToolBase
	{
		private ToolsCollection m_tools;

		public PopupMenuTool(string key) : base(key)
		{
			m_tools = new ToolsCollection(this);
		}

		public ToolsCollection Tools
		{
			get { return ((PopupMenuTool)Root).m_tools; }
		}

		internal override ToolStripItem CreateItem(bool inMenu)
		{
			ToolStripDropDownItem item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
			item.DropDownOpening += delegate { Manager.RaiseBeforeToolDropdown(); };
			Manager.Fill(item.DropDownItems, Tools, true);
			return item;
		}
	}
}
