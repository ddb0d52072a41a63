// Stand-in for the commercial WinForms control suite (no package registry serves it): where a toolbar
// is docked.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The docked values equal the WinForms DockStyle of the same edge; Floating equals None.
	/// </summary>
	public enum DockedPosition
	{
		Floating,
		Top,
		Bottom,
		Left,
		Right
	}
}
