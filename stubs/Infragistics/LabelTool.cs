// Stand-in for the commercial WinForms control suite (no package registry serves it): a label tool,
// text on a toolbar.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Shows its caption; clicking it does nothing.
	/// </summary>
	public class LabelTool : ToolBase
	{
		public LabelTool(string key) : base(key)
		{
		}

		internal override ToolStripItem CreateItem(bool inMenu)
		{
			return new ToolStripLabel();
		}
	}
}
