// Stand-in for the commercial WinForms control suite (no package registry serves it): a button tool,
// a button on a toolbar and an item in a menu.
namespace Infragistics.Win.UltraWinToolbars
{
	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key)
		{
		}
	}
}
