// Stand-in for the commercial WinForms control suite (no package registry serves it): the settings
// of a toolbar.
namespace Infragistics.Win.UltraWinToolbars
{
	public class ToolbarSettings
	{
		/// <summary>
		/// False keeps the toolbar out of the Customize dialog.
		/// </summary>
		public DefaultableBoolean AllowCustomize { get; set; }
	}
}
